/*
 * Pairs display text with a Tuuid value; both are fixed at construction, and ToString returns the
 * text.
 */
using NnmMessaging.Util;

namespace NnmMessaging.Util
{
    public class TextValuePair
    {
        private string m_text;
        private Tuuid m_value;

        public string Text { get { return m_text; } }
        public Tuuid Value { get { return m_value; } }

        public TextValuePair(string text, Tuuid value)
        {
            m_text = text;
            m_value = value;
        }

        public override string ToString()
        {
            return m_text.ToString();
        }
    }
}
