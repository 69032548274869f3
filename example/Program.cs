// Starts the game as its host would: loads scene 0, then runs frames and presses the buttons along
// the main path, from the title through the letter menu to a letter's scene and back to the menu.
using UnityEngine;
using UnityEngine.SceneManagement;

EngineHost.sceneLoaded = Scenes.Build;
SceneManager.LoadScene("LoadingTitleScene");
EngineHost.Run(1);
Scenes.Press("btn_arabic");
EngineHost.Run(60);
Scenes.Press("btn_learning");
Scenes.AddLetter("teaching/arabic/baa");
Scenes.Press("btn_baa");
EngineHost.Run(60);
Scenes.Turn("tgl_farm", true);
Scenes.Press("btn_letter");
Scenes.Press("btn_menu");
EngineHost.Run(60);
