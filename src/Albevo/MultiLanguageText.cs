/*
 * Shows one of two supplied strings on the attached Text, choosing the language from whatever text
 * the component held before it was first touched. Init runs once, guarded by the cached Text.
 * SetContent and Clear call it themselves, so they work even before Start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Albevo
{
    [RequireComponent(typeof(Text))]
    public class MultiLanguageText : MonoBehaviour
    {
        /// <summary>
        /// 是否为中文
        /// </summary>
        bool isChinese;

        Text text;
        private void Start()
        {
            Init();
        }
        void Init()
        {
            if (text == null)
            {
                text = GetComponent<Text>();
                string initialText = text.text;
                // A first character at code 128 or above, such as any Chinese character, selects
                // the Chinese string; empty or ASCII-initial text selects English. The text is
                // then cleared.
                isChinese = (!string.IsNullOrEmpty(initialText)) && (initialText[0] >= 128);
                text.text = string.Empty;
            }
        }
        public void SetContent(string chinese, string english)
        {
            Init();
            if (isChinese)
            {
                text.text = chinese;
            }
            else
            {
                text.text = english;
            }
        }
        public void Clear()
        {
            Init();
            if (text.text != string.Empty)
            {
                text.text = string.Empty;
            }
        }
    }
}
