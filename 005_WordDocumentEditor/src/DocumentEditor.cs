using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace WordDocumentEditor
{
    public partial class DocumentEditor
    {
        /// <summary>
        /// Each instance starts its own Word process. Call Quit or CloseWithoutSaving to end it.
        /// </summary>
        public DocumentEditor()
        {
            //On instancie un objet Word
            WordApp = new Microsoft.Office.Interop.Word.Application();
        }

        public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, Underline = 4 }
        public enum TextAlignment { Left, Right, Center, Justify }

        private Microsoft.Office.Interop.Word.Application WordApp;
        private Microsoft.Office.Interop.Word.Document WordDoc;
        #region Opération sur les fichier

        /// <summary>
        /// Ouvrir Wordfile.
        /// </summary>
        public void Open (string fileName)
        {
            // The file opens read-only, and the conversion confirmation dialog is turned off.
            object oFileName        = fileName;
            object confirmConversion = false;
            object readOnly         = true;
            object miss             = System.Reflection.Missing.Value;
            //On l'ouvre,
            WordDoc = WordApp.Documents.Open2002(ref oFileName,
                                          ref confirmConversion,
                                          ref readOnly,
                                          ref miss,
                                          ref miss,
                                          ref miss,
                                          ref miss,
                                          ref miss,
                                          ref miss,
                                          ref miss,
                                          ref miss,
                                          ref miss,
                                          ref miss,
                                          ref miss,
                                          ref miss);


            //Et on l'active
            WordDoc.Activate();
        }

        public void New (bool visible)
        {
            WordApp.Visible = visible;
            object missing = System.Reflection.Missing.Value;
            object wdtype  = WdDocumentType.wdTypeDocument;
            WordDoc = WordApp.Documents.Add(ref missing, ref missing, ref wdtype, ref missing);
            WordApp.Visible = visible;
            WordDoc.Activate();
        }
        
        /// <summary>
        /// newTemplate false creates a document based on the template, rather than a new template.
        /// </summary>
        public string LoadTemplate (string template, bool visible)
        {
            WordApp.Visible = visible;

            object missing     = System.Reflection.Missing.Value;
            object wdtype      = WdDocumentType.wdTypeDocument;
            object tmpl        = template;
            object newTemplate = false;

            WordDoc = WordApp.Documents.Add(ref tmpl, ref newTemplate, ref wdtype, ref missing);
            WordApp.Visible = visible;
            WordDoc.Activate();

            //To use in the process if Save() is called later
            return WordDoc.Path;
        }

        /// <summary>
        /// No save option is passed, so Word applies its own default for unsaved documents. That
        /// default may prompt the user.
        /// </summary>
        public void Quit ()
        {
            object missing = System.Reflection.Missing.Value;
            WordApp.Quit (ref missing, ref missing, ref missing);
        }

        /// <summary>
        /// This quits the whole Word instance and drops changes in every open document.
        /// </summary>
        public void CloseWithoutSaving()
        {
            object missing = System.Reflection.Missing.Value;
            object SaveChanges = false;
            WordApp.Quit (ref SaveChanges, ref missing, ref missing);
        }

        /// <summary>
        /// Sauvegarde du fichier Word en cours (ne marche pas si le fichier est encore ouvert).
        /// </summary>
        public void Save ()
        {
            // Any failure, not only a file still open elsewhere, shows this message. No exception
            // reaches the caller.
            try
            {
                WordDoc.Save();
            }
            catch
            {
                MessageBox.Show ("Le fichier n'a pas été sauvé car il était encore ouvert.\r\n" + "Pensez à fermer votre fichier Word avant de générer le rapport.",
                                 "Sauvegarde Word non effectuée",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk);
            }
        }

        public void SaveAs (string strFileName)
        {
            try
            {
                object miss = System.Reflection.Missing.Value;
                object fileName = strFileName;
                WordDoc.SaveAs (ref fileName, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss);
            }
            catch
            {
                MessageBox.Show ("Le fichier n'a pas été sauvé car il était encore ouvert.\r\n" + "Pensez à fermer votre fichier Word avant de générer le rapport.",
                                 "Sauvegarde Word non effectuée",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Unlike SaveAs, errors are not caught here and reach the caller.
        /// </summary>
        public void SaveAsHtml(string strFileName)
        {
            object  miss        = System.Reflection.Missing.Value;
            object  fileName    = strFileName;
            object  fileFormat  = WdSaveFormat.wdFormatHTML;
            
            WordDoc.SaveAs (ref fileName, ref fileFormat, ref miss, ref miss,
                            ref miss, ref miss, ref miss, ref miss,
                            ref miss, ref miss, ref miss, ref miss,
                            ref miss, ref miss, ref miss, ref miss);
        }

        public void Print ()
        {
            object FileName         = "";
            object Range            = WdPrintOutRange.wdPrintAllDocument;
            object Item             = WdPrintOutItem.wdPrintDocumentContent;
            object Copies           = 1;
            object Pages            = "";
            object PageType         = WdPrintOutPages.wdPrintAllPages;
            object ManualDuplexPrint = false;

            object Collate          = true;
            object Background       = false;
            object PrintToFile      = false;
            object PrintZoomColumn  = 0;
            object PrintZoomRow     = 0;
            object PrintZoomPaperWidth = 0;
            object PrintZoomPaperHeight = 0;
            object miss             = System.Reflection.Missing.Value;


            // Any printing error, including the user cancelling, is reported as a cancelled print.
            try
            {
                WordApp.PrintOut(ref Background,
                                  ref miss,
                                  ref Range,
                                  ref miss,
                                  ref miss,
                                  ref miss,
                                  ref Item,
                                  ref Copies,
                                  ref Pages,
                                  ref PageType,
                                  ref PrintToFile,
                                  ref Collate,
                                  ref FileName,
                                  ref miss,
                                  ref ManualDuplexPrint,
                                  ref PrintZoomColumn,
                                  ref PrintZoomRow,
                                  ref PrintZoomPaperWidth,
                                  ref PrintZoomPaperHeight);
            }
            catch
            {
                MessageBox.Show ("Impression annulée", "Microsoft (r) Word", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        public void NumberingAdd()
        {
            GoToFooter();

            WordApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
            WordApp.Selection.TypeText("Page ");

            //Add page numbering.
            object PageNumbers  = WdFieldType.wdFieldEmpty;
            object currPage     = "PAGE ";
            object PreserveFormatting = true;
            WordApp.Selection.Fields.Add(WordApp.Selection.Range, ref PageNumbers, ref currPage, ref PreserveFormatting);
            WordApp.Selection.TypeText(" / ");

            //Add page total.
            currPage = "NUMPAGES  ";
            WordApp.Selection.Fields.Add(WordApp.Selection.Range, ref PageNumbers, ref currPage, ref PreserveFormatting);

            // The view returns to the body. Otherwise the following writes would land in the
            // footer.
            ReturnsToDocument();
        }

        public void GoToHeader()
        {
            // A split pane is closed first, because header and footer editing is reached through
            // the active pane of an unsplit window.
            if (WordApp.ActiveWindow.View.SplitSpecial != WdSpecialPane.wdPaneNone)
                WordApp.ActiveWindow.Panes[1].Close();

            // Normal and outline views do not show headers and footers, so the view is switched to
            // print layout before seeking.
            if (WordApp.ActiveWindow.ActivePane.View.Type == WdViewType.wdNormalView || WordApp.ActiveWindow.ActivePane.View.Type == WdViewType.wdOutlineView)
                WordApp.ActiveWindow.ActivePane.View.Type = WdViewType.wdPrintView;

            // This applies to the header of the section that holds the cursor.
            WordApp.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
        }

        public void GoToFooter()
        {
            if (WordApp.ActiveWindow.View.SplitSpecial != WdSpecialPane.wdPaneNone)
                WordApp.ActiveWindow.Panes[1].Close();

            if (WordApp.ActiveWindow.ActivePane.View.Type == WdViewType.wdNormalView || WordApp.ActiveWindow.ActivePane.View.Type == WdViewType.wdOutlineView)
                WordApp.ActiveWindow.ActivePane.View.Type = WdViewType.wdPrintView;

            WordApp.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageFooter;
        }

        public void ReturnsToDocument()
        {
            if (WordApp.ActiveWindow.View.SplitSpecial != WdSpecialPane.wdPaneNone)
                WordApp.ActiveWindow.Panes[1].Close();

            if (WordApp.ActiveWindow.ActivePane.View.Type == WdViewType.wdNormalView || WordApp.ActiveWindow.ActivePane.View.Type == WdViewType.wdOutlineView)
                WordApp.ActiveWindow.ActivePane.View.Type = WdViewType.wdPrintView;

            WordApp.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
        }
        
        /// <summary>
        /// Colle le presse papier.
        /// </summary>
        public void Paste ()
        {
            WordApp.Selection.Paste();
        }
        
        /// <summary>
        /// Expects the cursor to sit just after n pasted pictures. Each inline picture counts as
        /// one character, so moving left n characters reaches the first one.
        /// </summary>
        public void SetImageSelectionLandscape(int n)
        {
            try
            {
                object unitNumberCollage = WdUnits.wdCharacter;
                object countNumberCollage = n;

                object wdSectionBreakNextPage  = null;

                //Position in the document
                object start = null;
                object end = null;

                object unitLine = WdUnits.wdLine;
                object count = 1;
                object extend = WdMovementType.wdExtend;

                object move = WdMovementType.wdMove;

                //On se positionne au debut de l'image
                WordApp.Selection.MoveLeft(ref unitNumberCollage, ref countNumberCollage, ref move);

                //On doit aussi changer le bloc de pages ou se trouve l'image
                for (int i = 0; i < n; i++)
                {
                    //On selectionne l'image
                    WordApp.Selection.MoveRight(ref unitNumberCollage, ref count, ref extend);

                    //Demande de retour à la ligne avant l'image
                    wdSectionBreakNextPage = WdBreakType.wdSectionBreakNextPage;
                    start = WordApp.Selection.Start;

                    //Retour à la ligne avant l'image
                    if (i == 0)
                    {
                        WordApp.ActiveDocument.Range(ref start, ref start).InsertBreak(ref wdSectionBreakNextPage);
                        // The break added one character before the picture, so the selection start
                        // moves up by one to cover the picture again.
                        WordApp.Selection.Start = WordApp.Selection.Start + 1;
                    }
                    //pas besoin de recalculer end puisque le retour à la ligne avant l'image à ajouté 1 caractère et deplacé l'image d'autant
                    end = WordApp.Selection.End;

                    //Retour à la ligne après l'image (on ajoute 1 caractère aussi par la même occasion)
                    WordApp.ActiveDocument.Range(ref end, ref end).InsertBreak(ref wdSectionBreakNextPage);


                    //On tourne le bloc de page en mode paysage
                    WordApp.Selection.PageSetup.Orientation = WdOrientation.wdOrientLandscape;

                    //On redimentionne l'image pour qu'elle prenne tte la page
                    SetImageHeightToPage(true);

                    //On deplace le curseur à la fin de la selection d'image
                    WordApp.Selection.Start = WordApp.Selection.End;

                    //On le remet quelque part où il puisse sélectionner une autre image
                    WordApp.Selection.MoveDown(ref unitLine, ref count, ref move);
                    WordApp.Selection.MoveLeft(ref unitNumberCollage, ref count, ref move);
                }

                WordApp.Selection.MoveDown(ref unitLine, ref count, ref move);
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Colle du presse papier et transforme le bloc de page en paysage
        /// </summary>
        public void PasteLandscape()
        {
            WordApp.Selection.Paste();
            SetImageSelectionLandscape(1);
        }

        /// <summary>
        /// Ecrit la chaine de caractères à l'endroit ou se trouve le curseur.
        /// </summary>
        /// <param name="text">Chaine de caractères à écrire</param>
        public void Write (string text)
        {
            WordApp.Selection.TypeText(text);
        }
        
        /// <summary>
        /// Ecrit la chaine de caractères suivi d'un retour à la ligne.
        /// </summary>
        /// <param name="text">Chaine de caractère à écrire</param>
        public void WriteLn (string text)
        {
            WordApp.Selection.TypeText(text);
            NewLine();
        }

        /// <summary>
        /// Ajoute un retour à la ligne.
        /// </summary>
        public void NewLine ()
        {
            WordApp.Selection.TypeParagraph();
        }

        /// <summary>
        /// Ajoute n retours à la ligne.
        /// </summary>
        /// <param name="n">nombre de retours à la ligne</param>
        public void NewLine (uint n)
        {
            // n = 0 types nothing.
            for (uint i = 0; i < n; i++)
                NewLine();
        }

        public void Pagebreak()
        {
            object breakType = WdBreakType.wdPageBreak;
            WordApp.Selection.InsertBreak(ref breakType);
        }

        public void SetAlignment (TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.Center :
                    WordApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                    break;
                case TextAlignment.Left :
                    WordApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                    break;
                case TextAlignment.Right :
                    WordApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
                    break;
                case TextAlignment.Justify :
                    WordApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphJustify;
                    break;
            }
        }

        /// <summary>
        /// The values look like flags, but the switch only matches single values. A combination
        /// such as Bold | Italic matches no case and changes nothing. Normal clears all three
        /// styles.
        /// </summary>
        public void SetFontStyle(FontStyle fontStyle)
        {
            switch (fontStyle)
            {
                case FontStyle.Bold :
                    WordApp.Selection.Font.Bold = 1;
                    break;
                case FontStyle.Italic :
                    WordApp.Selection.Font.Italic = 1;
                    break;
                case FontStyle.Underline :
                    WordApp.Selection.Font.Underline = WdUnderline.wdUnderlineSingle;
                    break;
                case FontStyle.Normal :
                    WordApp.Selection.Font.Bold = 0;
                    WordApp.Selection.Font.Italic = 0;
                    WordApp.Selection.Font.Underline = WdUnderline.wdUnderlineNone;
                    break;
            }
        }

        /// <summary>
        /// This copies name, size, bold, italic and underline from a .NET font. Strikeout is not
        /// copied.
        /// </summary>
        public void SetFont (System.Drawing.Font font)
        {
            WordApp.Selection.Font.Name = font.Name;
            WordApp.Selection.Font.Size = font.Size;

            if (font.Bold)      WordApp.Selection.Font.Bold = 1;    else WordApp.Selection.Font.Bold = 0;
            if (font.Italic)    WordApp.Selection.Font.Italic = 1;  else WordApp.Selection.Font.Italic = 0;
            if (font.Underline) WordApp.Selection.Font.Underline = WdUnderline.wdUnderlineSingle; else WordApp.Selection.Font.Underline = WdUnderline.wdUnderlineNone;
        }

        public void ApplyTheme (string theme)
        {
            WordApp.ActiveDocument.ApplyTheme(theme);
        }

        public void AddTOC()
        {
            object UseHeadingStyles         = true;
            object UpperHeadingLevel        = 1;
            object LowerHeadingLevel        = 3;
            object UseFields                = 0;
            object TableID                  = 0;
            object RightAlignPageNumbers    = true;
            object IncludePageNumbers       = true;
            object AddedStyles              = "";
            object UseHyperlinks            = true;
            object HidePageNumbersInWeb     = true;
            object UseOutlineLevels         = true;
            
            // The table of contents is inserted at the cursor.
            WordApp.ActiveDocument.TablesOfContents.Add(WordApp.Selection.Range,
                                                        ref UseHeadingStyles,
                                                        ref UpperHeadingLevel,
                                                        ref LowerHeadingLevel,
                                                        ref UseFields,
                                                        ref TableID,
                                                        ref RightAlignPageNumbers,
                                                        ref IncludePageNumbers,
                                                        ref AddedStyles,
                                                        ref UseHyperlinks,
                                                        ref HidePageNumbersInWeb,
                                                        ref UseOutlineLevels);

            // Index 1 is the first table of contents in the document. With several of them, only
            // the first gets the dotted leader.
            WordApp.ActiveDocument.TablesOfContents[1].TabLeader = WdTabLeader.wdTabLeaderDots;
            WordApp.ActiveDocument.TablesOfContents.Format = WdTocFormat.wdTOCClassic;

            // The page break makes the body start on a fresh page after the contents.
            Pagebreak();
        }

        /// <summary>
        /// Only the first table of contents is refreshed. When there is none, the error is ignored.
        /// </summary>
        public void UpdateTOC()
        {
            try
            {
                WordApp.ActiveDocument.TablesOfContents[1].Update();
            }
            catch { }
        }

        public void GoToTheEnd()
        {
            object miss = System.Reflection.Missing.Value;
            object unit = WdUnits.wdStory;
            WordApp.Selection.EndKey(ref unit, ref miss);
        }

        public void GoToTheBeginning()
        {
            object miss = System.Reflection.Missing.Value;
            object unit = WdUnits.wdStory;
            WordApp.Selection.HomeKey(ref unit, ref miss);
        }

        /// <summary>
        /// A continuous section break goes at the cursor, and everything from there to the end of
        /// the document turns landscape. Text after the cursor changes too, until SetPortrait is
        /// called further on.
        /// </summary>
        public void SetLandscape()
        {
            object breakType = WdBreakType.wdSectionBreakContinuous;
            object start = WordApp.Selection.Start;

            WordApp.ActiveDocument.Range(ref start, ref start).InsertBreak(ref breakType);

            object end = WordApp.ActiveDocument.Content.End;
            WordApp.ActiveDocument.Range(ref start, ref end).PageSetup.Orientation = WdOrientation.wdOrientLandscape;
        }

        /// <summary>
        /// This mirrors SetLandscape: everything from the cursor to the end of the document turns
        /// portrait.
        /// </summary>
        public void SetPortrait()
        {
            object breakType = WdBreakType.wdSectionBreakContinuous;
            object start = WordApp.Selection.Start;

            WordApp.ActiveDocument.Range(ref start, ref start).InsertBreak(ref breakType);

            object end = WordApp.ActiveDocument.Content.End;
            WordApp.ActiveDocument.Range(ref start, ref end).PageSetup.Orientation = WdOrientation.wdOrientPortrait;
        }

        /// <summary>
        /// Exporte un tableau reçu en paramètre vers word
        /// </summary>
        /// <param name="headers">premiere ligne du tableau (titres des colonnes)</param>
        /// <param name="table">autres lignes du tableau comme dans un ListView</param>
        /// <param name="headerStyle">style à attribuer à la première ligne (titres). null implique une absence de style.</param>
        /// <param name="textStyle">style à attribuer aux autres lignes (contenus). null implique une absence de style.</param>
        public void ExportWordTable (string[] headers, string[,] table, string headerStyle, string textStyle)
        {
            //Dimensions du tableau des éléments
            int width = table.GetLength(0);
            int height = table.GetLength(1);

            // One extra row is added for the titles.
            AddTable(width, height + 1);
            
            // Première ligne : les titres
            SetCurrentRowAsHeader(true);
            SetTextStyle(headerStyle);
            for (int i = 0; i < width; i++)
            {
                // Each header cell gets a light gray background. The same cell move is used for
                // data cells, so the cursor walks the table in reading order.
                TableClearGrayCurrentCell();
                Write(headers[i]);
                TableMoveNextCell();
            }
            

            //Tableau des items
            SetTextStyle(textStyle);
            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    // Every second data row (j = 1, 3, ...) gets a light yellow background. The
                    // other rows keep the default shading.
                    if (j % 2 == 1)
                        TableLightYellowCurrentCell();

                    // Null or empty cells are left blank. Nothing is typed into them.
                    if (table[i, j] != null && table[i, j] != "")
                        Write(table[i, j]);

                    // On the very last cell the cursor moves down a line instead of to the next
                    // cell. This leaves the cursor below the table rather than moving into another
                    // cell.
                    if (j == height - 1 && i == width - 1) TableGetOut();
                    else TableMoveNextCell();
                }
            }

            // A paragraph mark follows the table so the next text does not stick to it.
            NewLine();
        }
        
        /// <summary>
        /// Deplace le curseur en haut à gauche d'une zone de word 
        /// située juste avant l'endroit où on vient d'écrire
        /// </summary>
        /// <param name="width">Largeur de la zone</param>
        /// <param name="height">Hauteur de la zone</param>
        public void CenterTable(int width, int height)
        {
            //Positionnement du curseur
            object unit = WdUnits.wdLine;
            object count = height;
            object extend = WdMovementType.wdExtend;

            //On se positionne en haut du tableau
            WordApp.Selection.MoveUp(ref unit, ref count, ref extend);

            unit = WdUnits.wdCharacter;
            count = width;

            WordApp.Selection.MoveLeft(ref unit, ref count, ref extend);

            //On centre
            WordApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
        }

        /// <summary>
        ///  Ecrit la listView reçue en paramètre dans le document word, à l'endroit ou se situe le curseur
        /// </summary>
        /// <param name="listView">ListView à écrire</param>
        /// <param name="headerStyle">style à attribuer à la première ligne (titres). null implique une absence de style.</param>
        /// <param name="textStyle">style à attribuer aux autres lignes (contenus). null implique une absence de style.</param>
        public void WriteListView(ListView listView, string headerStyle, string textStyle)
        {
            //Tableau d'entete
            string[] headers = new string[listView.Columns.Count];
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                headers[i] = listView.Columns[i].Text;
            }

            //Dimensions du tableau des éléments
            int width = headers.GetLength(0);
            int height = listView.Items.Count;
            
            //Tableau des items
            string[,] table = new string[width, height];
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        // An item may have fewer sub-items than there are columns: the rest stay empty.
                        table[i, j] = i < listView.Items[j].SubItems.Count ? listView.Items[j].SubItems[i].Text : "";
                    }
                }

            ExportWordTable(headers, table, headerStyle, textStyle);
        }
        
        /// <summary>
        /// Ajoute un tableau à l'endroit ou se trouve le curseur.
        /// </summary>
        /// <param name="width">Largeur du tableau</param>
        /// <param name="height">Hauteur du tableau</param>
        public void AddTable (int width, int height)
        {
            object DefaultTableBehavior = WdDefaultTableBehavior.wdWord9TableBehavior;
            // Columns are auto-fitted to their content. Note that Word takes rows before columns,
            // the reverse of this method's parameters.
            object AutoFitBehavior  = WdAutoFitBehavior.wdAutoFitContent;

            WordApp.ActiveDocument.Tables.Add(WordApp.Selection.Range, height, width, ref DefaultTableBehavior, ref AutoFitBehavior);
        }

        /// <summary>
        /// Déplace le curseur à l'emplacement suivant dans le tableau.
        /// </summary>
        public void TableMoveNextCell ()
        {
            object unit = WdUnits.wdCell;
            object count = 1;
            object move = WdMovementType.wdMove;
            WordApp.Selection.MoveRight(ref unit, ref count, ref move);
        }

        /// <summary>
        /// Déplace le curseur hors du tableau.
        /// </summary>
        public void TableGetOut ()
        {
            object unit     = WdUnits.wdLine;
            object count    = 1;
            object move     = WdMovementType.wdMove;
            WordApp.Selection.MoveDown(ref unit, ref count, ref move);
        }

        /// <summary>
        /// Grise la cellule ou se trouve le curseur.
        /// </summary>
        public void TableGrayCurrentCell ()
        {
            WordApp.Selection.Cells.Shading.Texture = WdTextureIndex.wdTextureNone;
            WordApp.Selection.Cells.Shading.ForegroundPatternColor = WdColor.wdColorAutomatic;
            WordApp.Selection.Cells.Shading.BackgroundPatternColor = WdColor.wdColorGray30;

            // These three Options lines change application-wide default borders, not this cell.
            // They remain in effect for later tables in the same Word instance.
            WordApp.Options.DefaultBorderLineStyle = WdLineStyle.wdLineStyleSingle;
            WordApp.Options.DefaultBorderLineWidth = WdLineWidth.wdLineWidth050pt;
            WordApp.Options.DefaultBorderColor = WdColor.wdColorAutomatic;
        }

        /// <summary>
        /// Jaunit (légerement) la cellule ou se trouve le curseur.
        /// </summary>
        public void TableLightYellowCurrentCell()
        {
            WordApp.Selection.Cells.Shading.Texture = WdTextureIndex.wdTextureNone;
            WordApp.Selection.Cells.Shading.ForegroundPatternColor = WdColor.wdColorAutomatic;
            WordApp.Selection.Cells.Shading.BackgroundPatternColor = (WdColor) 15728639;

            WordApp.Options.DefaultBorderLineStyle = WdLineStyle.wdLineStyleSingle;
            WordApp.Options.DefaultBorderLineWidth = WdLineWidth.wdLineWidth050pt;
            WordApp.Options.DefaultBorderColor = WdColor.wdColorAutomatic;
        }

        /// <summary>
        /// Enleve le grisé de la cellule ou se trouve le curseur.
        /// </summary>
        public void TableClearGrayCurrentCell()
        {
            WordApp.Selection.Cells.Shading.Texture = WdTextureIndex.wdTextureNone;
            WordApp.Selection.Cells.Shading.ForegroundPatternColor = WdColor.wdColorAutomatic;
            WordApp.Selection.Cells.Shading.BackgroundPatternColor = WdColor.wdColorGray10;

            WordApp.Options.DefaultBorderLineStyle = WdLineStyle.wdLineStyleSingle;
            WordApp.Options.DefaultBorderLineWidth = WdLineWidth.wdLineWidth050pt;
            WordApp.Options.DefaultBorderColor = WdColor.wdColorAutomatic;
        }
        
        /// <summary>
        /// Rend la ligne courante entête
        /// </summary>
        public void SetCurrentRowAsHeader(bool value)
        {
            // Selects the whole row, so later typing starts from that selection. -1 is Word's
            // true: the row is repeated at the top of every page the table spans.
            WordApp.Selection.SelectRow();
            WordApp.Selection.Rows.HeadingFormat = value?-1:0;
        }

        /// <summary>
        /// Returns the usable A4 page area, inside the margins, in screen pixels at the current
        /// screen DPI. Callers can size a drawing so that it fits the page once pasted.
        /// </summary>
        public Size GetDrawingZoneInPixels(bool LandScape)
        {
            //Zone de dessin dans un pannel
            float widthInCm;
            float heightInCm;

            //pour les dpi semble t il a nouveau "float" marche mieux dans ce context
            float dpiX;
            float dpiY;
            using (System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel())
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(panel.Handle))
            {
                dpiX = graphics.DpiX;
                dpiY = graphics.DpiY;
            }

            //Margins settings dans word
            float diffLeftRight = WordApp.PointsToCentimeters(WordApp.ActiveDocument.PageSetup.LeftMargin + WordApp.ActiveDocument.PageSetup.RightMargin);
            // As in SetImageHeightToPage, the footer distance counts as part of the bottom margin.
            float diffTopBottom = WordApp.PointsToCentimeters(WordApp.ActiveDocument.PageSetup.TopMargin + WordApp.ActiveDocument.PageSetup.BottomMargin + WordApp.ActiveDocument.PageSetup.FooterDistance);

            //calcul sur la base d'un A4
            if (LandScape)
            {
                widthInCm = 29.7f - diffLeftRight;
                heightInCm = 21f - diffTopBottom;
            }
            else
            {
                widthInCm = 21f - diffLeftRight;
                heightInCm = 29.7f - diffTopBottom;
            }


            //Word sait pas travailler avec les pixels :( donc 1 inch -> 2.54 cm
            float widthInInches = widthInCm / 2.54f;
            float heightInInches = heightInCm / 2.54f;

            //Calcul en Pixels
            float widthInPixels = widthInInches * dpiX;
            float heightInPixels = heightInInches * dpiY;

            //Size final et Conversion from float to Int
            return new Size(Convert.ToInt32(widthInPixels), Convert.ToInt32(heightInPixels));
        }

        /// <summary>
        /// Fits the first inline picture of the selection inside the A4 area left after margins,
        /// keeping its aspect ratio. It does nothing when the selection holds no picture.
        /// </summary>
        public void SetImageHeightToPage(bool LandScape)
        {
            //si l'on à bien une image à traiter
            if (WordApp.Selection.InlineShapes.Count > 0)
            {
                float width;
                float height;

                // Page sizes are fixed to A4. Other paper sizes in the document are not read.
                if (LandScape)
                {
                    //Format A4 29.7x21cm Paysage (Word utilise le systeme "points")
                    height = WordApp.CentimetersToPoints(21f);
                    width = WordApp.CentimetersToPoints(29.7f);
                }
                else
                {
                    //Format A4 21x29.7cm Portrait
                    width = WordApp.CentimetersToPoints(21f);
                    height = WordApp.CentimetersToPoints(29.7f);
                }

                //Il faut également tenir compte des dimensions des marges dans le document
                float LeftMargin = WordApp.ActiveDocument.PageSetup.LeftMargin;
                float RightMargin = WordApp.ActiveDocument.PageSetup.RightMargin;
                float TopMargin = WordApp.ActiveDocument.PageSetup.TopMargin;
                // The footer distance is added to the bottom margin so the picture does not run
                // into the footer.
                float BottomMargin = WordApp.ActiveDocument.PageSetup.BottomMargin + WordApp.ActiveWindow.Document.PageSetup.FooterDistance;

                //Vu qu'il y a aussi du padding dans word, on va tenter d'en tenir compte
                width = width - (LeftMargin + RightMargin);
                height = height - (TopMargin + BottomMargin);

                //On recupere une référence à la hauteur d'une image
                float heightRef = height;

                //On calcule la longueur ratio avec la hauteur donnée ci dessous
                float widthRetour = (WordApp.Selection.InlineShapes[1].Width / WordApp.Selection.InlineShapes[1].Height) * heightRef;

                //De meme sur la base d'une longueur on recalcule la hauteur
                float heightRetour = (WordApp.Selection.InlineShapes[1].Height / WordApp.Selection.InlineShapes[1].Width) * width;

                // If height-fit does not overflow the width, fill the height. Otherwise fill the
                // width. With 900 > 700 the example ends at 700 x 350, so both sides stay inside
                // the page.
                if (widthRetour < width)
                {
                    WordApp.Selection.InlineShapes[1].Height = heightRef;
                    WordApp.Selection.InlineShapes[1].Width = widthRetour;
                }
                else
                {
                    WordApp.Selection.InlineShapes[1].Height = heightRetour;
                    WordApp.Selection.InlineShapes[1].Width = width;
                }
            }
        }
    }
}
