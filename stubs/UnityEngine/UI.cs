// Stand-in for Unity's UI package (UnityEngine.UI), not Unity's code: the label and the fill bar
// that the scripts set; nothing is drawn.
namespace UnityEngine.UI {

    public class Text : Behaviour {
        public string text { get; set; }
    }

    public class Image : Behaviour {
        float m_FillAmount = 1;

        /// <summary>
        /// Kept within 0..1.
        /// </summary>
        public float fillAmount {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp(value, 0, 1);
        }
    }
}
