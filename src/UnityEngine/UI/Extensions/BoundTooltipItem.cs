/*
 * Drives a single tooltip object. Showing it sets its text and moves it to a given position plus a
 * fixed offset, and hiding it deactivates the object. The last instance to wake becomes the static
 * instance, and the accessor searches the scene only when none is stored.
 */
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/Bound Tooltip/Tooltip Item")]

    public class BoundTooltipItem : MonoBehaviour
    {
        public Text TooltipText;
        public Vector3 ToolTipOffset;

    private static BoundTooltipItem instance;

        public bool IsActive
        {
            get { return gameObject.activeSelf; }
        }

        private void Awake()
        {
            instance = this;
            // Without an assigned Text, the first one found on this object or its children is
            // used.
            if (!TooltipText)
            {
                TooltipText = GetComponentInChildren<Text>();
            }

            HideTooltip();
        }

        public void ShowTooltip(string text, Vector3 pos)
        {
            if (TooltipText.text != text)
            {
                TooltipText.text = text;
            }

            transform.position = pos + ToolTipOffset;
            gameObject.SetActive(true);
        }

        public void HideTooltip()
        {
            gameObject.SetActive(false);
        }

        #region SINGLETON PATTERN

        public static BoundTooltipItem Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<BoundTooltipItem>();
                }

                return instance;
            }
        }
        #endregion
    }
}
