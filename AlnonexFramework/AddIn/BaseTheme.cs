using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace Alnonex.Framework.AddIn
{
    /// <summary>
    /// Base of a skin (theme): the colours and fonts the shell and the controls draw with, filled
    /// from a skin's XML node by <see cref="Init"/>. Themes are kept by skin name; one of them is
    /// the current one. With no theme registered, GetTheme and Theme give null and the controls
    /// keep their built-in colours.
    /// </summary>
    public abstract class BaseTheme
    {
        private static readonly Dictionary<string, BaseTheme> themes = new Dictionary<string, BaseTheme>();

        public Color AddPart_BackColor = Color.White;
        public Color AddPart_DockPaneSkin_ActiveTabGradient_StartColor = Color.White;
        public Color AddPart_DockPaneSkin_ActiveTabGradient_EndColor = Color.White;
        public Color AddPart_DockPaneSkin_ActiveTabGradient_TextColor = Color.Black;
        public Color AddPart_DockPaneSkin_InactiveTabGradient_StartColor = Color.White;
        public Color AddPart_DockPaneSkin_InactiveTabGradient_EndColor = Color.White;
        public Color AddPart_DockPaneSkin_InactiveTabGradient_TextColor = Color.Black;
        public Color AddPart_DockPaneSkin_DockStripGradient_StartColor = Color.White;
        public Color AddPart_DockPaneSkin_DockStripGradient_EndColor = Color.White;
        public Font AddPart_DockPaneSkin_TextFont = SystemFonts.DefaultFont;
        public Color MenuStrip_Text_DefaultColor = Color.Black;
        public Color MenuStrip_Text_DropDownColor = Color.Black;
        public Color MenuStrip_Text_MouseEnterColor = Color.Black;
        public int MenuStrip_Text_FontSize = 12;
        public Color ToolStrip_Text_DefaultColor = Color.Black;
        public Color ToolStrip_Text_DropDownColor = Color.Black;
        public Color ToolStrip_Text_MouseEnterBgColor = Color.White;
        public Color ToolStrip_Text_MouseEnterColor = Color.Black;
        public int ToolStrip_Text_FontSize = 12;

        /// <summary>Fills this theme from a skin node and returns it.</summary>
        public abstract BaseTheme Init(XmlNode node);

        /// <summary>The current theme, or null.</summary>
        public static BaseTheme Theme { get; private set; }

        /// <summary>The theme of the skin named <paramref name="name"/>, or null.</summary>
        public static BaseTheme GetTheme(string name)
        {
            lock (themes)
            {
                BaseTheme theme;
                themes.TryGetValue(name, out theme);
                return theme;
            }
        }

        /// <summary>Makes the theme of the skin named <paramref name="name"/> the current one.</summary>
        public static void SetThemeAsCurrent(string name)
        {
            Theme = GetTheme(name);
        }

        /// <summary>The child element <paramref name="name"/> of <paramref name="parent"/>, or null.</summary>
        protected XmlNode GetNode(XmlNode parent, string name)
        {
            return parent == null ? null : parent.SelectSingleNode(name);
        }

        /// <summary>The text of attribute <paramref name="attrName"/> of <paramref name="node"/>, or null.</summary>
        protected string GetValue(XmlNode node, string attrName)
        {
            if (node == null || node.Attributes == null)
                return null;
            XmlAttribute attribute = node.Attributes[attrName];
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>A colour written as "R, G, B", "A, R, G, B" or a known colour name ("ControlText", "Transparent").</summary>
        public static Color ConvertColor(string text)
        {
            string[] parts = text.Split(',');
            if (parts.Length == 3)
                return Color.FromArgb(int.Parse(parts[0].Trim()), int.Parse(parts[1].Trim()), int.Parse(parts[2].Trim()));
            if (parts.Length == 4)
                return Color.FromArgb(int.Parse(parts[0].Trim()), int.Parse(parts[1].Trim()), int.Parse(parts[2].Trim()), int.Parse(parts[3].Trim()));
            return Color.FromName(text.Trim());
        }
    }
}
