using System;
using System.Drawing;
using Microsoft.Office.Interop.Word;

namespace WordDocumentEditor
{
    /// <summary>
    /// Styles du document : style du texte à écrire, puces, et définition des styles du modèle.
    /// </summary>
    public partial class DocumentEditor
    {
        private static System.Drawing.Font _font = new System.Drawing.Font("Tahoma", 10);

        /// <summary>
        /// Police par défaut des textes envoyés vers Word.
        /// </summary>
        public static System.Drawing.Font Font
        {
            get { return _font; }
        }

        /// <summary>
        /// Applique un style au paragraphe en cours. null implique une absence de style.
        /// </summary>
        public void SetTextStyle (string style)
        {
            if (style == null)
                return;

            object oStyle = style;
            WordApp.Selection.set_Style(ref oStyle);
        }

        /// <summary>
        /// Active ou désactive les puces du paragraphe en cours.
        /// </summary>
        public void SetBulleting (bool bulleting)
        {
            object miss = System.Reflection.Missing.Value;
            if (bulleting)
                WordApp.Selection.Range.ListFormat.ApplyBulletDefault(ref miss);
            else
                WordApp.Selection.Range.ListFormat.RemoveNumbers(ref miss);
        }

        /// <summary>
        /// Renvoie le style du document de ce nom ; Word lève une exception s'il n'existe pas.
        /// </summary>
        private Style GetStyle (string style)
        {
            object oStyle = style;
            return WordApp.ActiveDocument.Styles.get_Item(ref oStyle);
        }

        public void SetStyleBase (string style, string baseStyle)
        {
            object oBaseStyle = baseStyle;
            GetStyle(style).set_BaseStyle(ref oBaseStyle);
        }

        public void SetStyleName (string style, string font)
        {
            GetStyle(style).Font.Name = font;
        }

        public void SetStyleSize (string style, float size)
        {
            GetStyle(style).Font.Size = size;
        }

        public void SetStyleCaps (string style, bool caps)
        {
            GetStyle(style).Font.AllCaps = caps?1:0;
        }

        public void SetStyleBold (string style, bool bold)
        {
            GetStyle(style).Font.Bold = bold?1:0;
        }

        /// <summary>
        /// Espace avant le paragraphe, en points.
        /// </summary>
        public void SetStyleSpacingBefore (string style, float points)
        {
            GetStyle(style).ParagraphFormat.SpaceBefore = points;
        }

        /// <summary>
        /// Retrait à gauche, en centimètres.
        /// </summary>
        public void SetStyleSpacingLeft (string style, float centimeters)
        {
            GetStyle(style).ParagraphFormat.LeftIndent = WordApp.CentimetersToPoints(centimeters);
        }
    }
}
