// Stand-in for Office: a small Microsoft.Office.Interop.Word, since Word is not on these machines.
// It holds only the members that WordDocumentEditor calls. A document keeps its paragraphs with
// their style names, tables as rows of cells, page breaks, a table of contents and a "[picture]"
// for each paste; SaveAs writes them to the file, one line each. What a visible Word window would
// show is written to standard output as it is written. The template is not read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Imitates the Word interop object model in memory: Documents.Add or Open2002 makes a document
	/// and points the shared Selection at its body, Selection calls append text, tables, breaks and
	/// pictures as Paragraph blocks to the current story, and setting View.SeekView switches that
	/// story to the header, footer or body. SaveAs and PrintOut turn the blocks into text lines,
	/// and Open2002 reads such lines back.
	/// </summary>
	public enum WdDocumentType { wdTypeDocument }
	public enum WdPrintOutRange { wdPrintAllDocument }
	public enum WdPrintOutItem { wdPrintDocumentContent }
	public enum WdPrintOutPages { wdPrintAllPages }
	public enum WdSpecialPane { wdPaneNone }
	public enum WdViewType { wdNormalView = 1, wdOutlineView = 2, wdPrintView = 3 }
	public enum WdSeekView { wdSeekMainDocument, wdSeekCurrentPageHeader, wdSeekCurrentPageFooter }
	public enum WdTabLeader { wdTabLeaderDots }
	public enum WdTocFormat { wdTOCClassic }
	public enum WdSaveFormat { wdFormatHTML }
	public enum WdParagraphAlignment { wdAlignParagraphLeft, wdAlignParagraphCenter, wdAlignParagraphRight, wdAlignParagraphJustify }
	public enum WdFieldType { wdFieldEmpty }
	public enum WdUnits { wdCharacter, wdLine, wdStory, wdCell }
	public enum WdMovementType { wdMove, wdExtend }
	public enum WdBreakType { wdSectionBreakNextPage = 2, wdSectionBreakContinuous = 3, wdPageBreak = 7 }
	public enum WdOrientation { wdOrientPortrait, wdOrientLandscape }
	public enum WdUnderline { wdUnderlineNone, wdUnderlineSingle }
	public enum WdDefaultTableBehavior { wdWord9TableBehavior }
	public enum WdAutoFitBehavior { wdAutoFitContent }
	public enum WdTextureIndex { wdTextureNone }
	public enum WdColor { wdColorAutomatic, wdColorGray10, wdColorGray30 }
	public enum WdLineStyle { wdLineStyleSingle }
	public enum WdLineWidth { wdLineWidth050pt }

	public class Application
	{
		private Documents _documents;
		private Window _window = new Window();

		public Application()
		{
			_documents = new Documents(this);
			Selection = new Selection(this);
			Options = new Options();
		}

		public bool Visible { get; set; }
		public Documents Documents { get { return _documents; } }
		public Document ActiveDocument { get; internal set; }
		public Selection Selection { get; private set; }
		public Window ActiveWindow
		{
			get
			{
				_window.Document = _window.View.Document = ActiveDocument;
				_window.View.Selection = Selection;
				return _window;
			}
		}
		public Options Options { get; private set; }

		/// <summary>
		/// Only clears the active document and ignores all three arguments, unlike Word, which
		/// closes the application and saves or discards changes as saveChanges asks.
		/// </summary>
		public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
		{
			ActiveDocument = null;
		}

		// Printing sends the document's lines to standard output.
		public void PrintOut(ref object background, ref object append, ref object range, ref object outputFileName,
			ref object from, ref object to, ref object item, ref object copies, ref object pages, ref object pageType,
			ref object printToFile, ref object collate, ref object fileName, ref object activePrinterMacGX,
			ref object manualDuplexPrint, ref object printZoomColumn, ref object printZoomRow,
			ref object printZoomPaperWidth, ref object printZoomPaperHeight)
		{
			// Every argument is ignored, so range, copies and print-to-file have no effect, unlike
			// Word.
			Console.WriteLine("Word: printing");
			Console.Write(ActiveDocument.ToText());
		}

		public float PointsToCentimeters(float points) { return points * 2.54f / 72f; }
		public float CentimetersToPoints(float centimeters) { return centimeters * 72f / 2.54f; }

		internal void Show(string line)
		{
			if (Visible)
				Console.WriteLine("Word: " + line);
		}
	}

	public class Documents
	{
		private Application _app;
		internal Documents(Application app) { _app = app; }

		public Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
		{
			_app.ActiveDocument = new Document(_app);
			_app.Selection.MoveTo(_app.ActiveDocument.Body);
			return _app.ActiveDocument;
		}

		// Reads back a file written by SaveAs, one paragraph a line.
		public Document Open2002(ref object fileName, ref object confirmConversions, ref object readOnly,
			ref object addToRecentFiles, ref object passwordDocument, ref object passwordTemplate, ref object revert,
			ref object writePasswordDocument, ref object writePasswordTemplate, ref object format, ref object encoding,
			ref object visible, ref object openAndRepair, ref object documentDirection, ref object noEncodingDialog)
		{
			Document document = new Document(_app);
			document.Body.Clear();
			foreach (string line in File.ReadAllLines((string)fileName))
			{
				int close = line.StartsWith("[") ? line.IndexOf("] ") : -1;
				document.Body.Add(close < 0 ? new Paragraph(null, line) : new Paragraph(line.Substring(1, close - 1), line.Substring(close + 2)));
			}
			document.Body.Add(new Paragraph(null, ""));
			document.Path = System.IO.Path.GetDirectoryName(Convert.ToString(fileName));
			_app.ActiveDocument = document;
			_app.Selection.MoveTo(document.Body);
			return document;
		}
	}

	// A block of a story: a paragraph, or a table, picture, break or table of contents.
	public class Paragraph
	{
		internal string Style;
		internal StringBuilder Text = new StringBuilder();
		internal bool Bullet;
		internal Table Table;
		internal string Mark;

		internal Paragraph(string style, string text) { Style = style; Text.Append(text); }

		public override string ToString()
		{
			if (Table != null)
				return Table.ToString();
			if (Mark != null)
				return Mark;
			return (Style == null ? "" : "[" + Style + "] ") + (Bullet ? "* " : "") + Text;
		}
	}

	public class Document
	{
		private Application _app;
		internal Application App { get { return _app; } }
		internal List<Paragraph> Body = new List<Paragraph>(), Header = new List<Paragraph>(), Footer = new List<Paragraph>();

		internal Document(Application app)
		{
			_app = app;
			Body.Add(new Paragraph(null, ""));
			Path = "";
			PageSetup = new PageSetup();
			TablesOfContents = new TablesOfContents(this);
			Tables = new Tables(app);
			Styles = new Styles();
		}

		public string Path { get; internal set; }
		public PageSetup PageSetup { get; private set; }
		public TablesOfContents TablesOfContents { get; private set; }
		public Tables Tables { get; private set; }
		public Styles Styles { get; private set; }
		public Range Content { get { return new Range(_app, Length); } }

		internal int Length
		{
			get
			{
				int length = 0;
				foreach (Paragraph paragraph in Body)
					length += paragraph.ToString().Length + 1;
				return length;
			}
		}

		public void Activate() { }
		/// <summary>
		/// Does nothing, unlike Word, which writes the document to its file.
		/// </summary>
		public void Save() { }
		public void ApplyTheme(string theme) { }
		/// <summary>
		/// start is ignored and the range only carries end, unlike Word, whose range runs from
		/// start to end.
		/// </summary>
		public Range Range(ref object start, ref object end) { return new Range(_app, Convert.ToInt32(end)); }

		public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
			ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended,
			ref object embedTrueTypeFonts, ref object saveNativePictureFormat, ref object saveFormsData,
			ref object saveAsAoceLetter, ref object encoding, ref object insertLineBreaks, ref object allowSubstitutions,
			ref object lineEnding, ref object addBiDiMarks)
		{
			// fileFormat and the other options are ignored and the blocks are written as plain
			// text lines, unlike Word, which writes the requested format such as HTML.
			File.WriteAllText((string)fileName, ToText());
			Path = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath((string)fileName));
		}

		internal string ToText()
		{
			StringBuilder text = new StringBuilder();
			foreach (Paragraph paragraph in Header)
				text.AppendLine("[header] " + paragraph.Text);
			foreach (Paragraph paragraph in Body)
				text.AppendLine(paragraph.ToString());
			foreach (Paragraph paragraph in Footer)
				text.AppendLine("[footer] " + paragraph.Text);
			return text.ToString();
		}
	}

	public class Selection
	{
		private Application _app;
		private List<Paragraph> _story;
		private Table _table;
		private int _cell;

		internal Selection(Application app)
		{
			_app = app;
			Font = new Font();
			ParagraphFormat = new ParagraphFormat();
			Cells = new Cells();
			Rows = new Rows();
			InlineShapes = new InlineShapes();
			Fields = new Fields(this);
		}

		public Font Font { get; private set; }
		public ParagraphFormat ParagraphFormat { get; private set; }
		public Cells Cells { get; private set; }
		public Rows Rows { get; private set; }
		public InlineShapes InlineShapes { get; private set; }
		public Fields Fields { get; private set; }
		public PageSetup PageSetup { get { return _app.ActiveDocument.PageSetup; } }
		public Range Range { get { return new Range(_app, Start); } }
		public int Start { get; set; }
		/// <summary>
		/// End always equals Start, so a selection here never spans any text, unlike Word.
		/// </summary>
		public int End { get { return Start; } }

		internal Paragraph Current { get { return _story[_story.Count - 1]; } }

		internal void MoveTo(List<Paragraph> story)
		{
			_story = story;
			_table = null;
			if (story.Count == 0)
				story.Add(new Paragraph(null, ""));
		}

		public void set_Style(ref object style)
		{
			Current.Style = Convert.ToString(style);
		}

		public void TypeText(string text)
		{
			if (_table != null)
				_table.Cells[_cell].Append(text);
			else
				Current.Text.Append(text);
			Start += text.Length;
		}

		public void TypeParagraph()
		{
			if (_table != null)
			{
				_table.Cells[_cell].Append(' ');
				return;
			}
			_app.Show(Current.ToString());
			Paragraph next = new Paragraph(Current.Style, "");
			next.Bullet = Current.Bullet;
			_story.Add(next);
			Start++;
		}

		// A block goes before the open paragraph when that is empty, else after it.
		internal void InsertBlock(Paragraph block)
		{
			_app.Show(block.ToString());
			if (Current.Text.Length == 0 && Current.Table == null)
				_story.Insert(_story.Count - 1, block);
			else
			{
				Paragraph next = new Paragraph(Current.Style, "");
				_story.Add(block);
				_story.Add(next);
			}
			Start++;
		}

		public void Paste()
		{
			Paragraph picture = new Paragraph(null, "");
			picture.Mark = "[picture]";
			InsertBlock(picture);
		}

		public void InsertBreak(ref object type)
		{
			if (!Enum.IsDefined(typeof(WdBreakType), Convert.ToInt32(type)))
				throw new ArgumentException("No break of type " + type);
			Paragraph pageBreak = new Paragraph(null, "");
			pageBreak.Mark = Convert.ToInt32(type) == (int)WdBreakType.wdPageBreak ? "[page break]" : "[section break]";
			InsertBlock(pageBreak);
		}

		internal void EnterTable(Table table)
		{
			Paragraph block = new Paragraph(null, "");
			block.Table = table;
			InsertBlock(block);
			_table = table;
			_cell = 0;
		}

		public void MoveRight(ref object unit, ref object count, ref object extend)
		{
			if (_table == null || (WdUnits)unit != WdUnits.wdCell)
				return;
			_cell += Convert.ToInt32(count);
			while (_cell >= _table.Cells.Count)
				_table.AddRow();
		}

		public void MoveDown(ref object unit, ref object count, ref object extend)
		{
			// Down from a table's last row leaves the table.
			if (_table != null && (WdUnits)unit == WdUnits.wdLine && _cell / _table.Columns + Convert.ToInt32(count) >= _table.Cells.Count / _table.Columns)
			{
				_app.Show(_table.ToString());
				_table = null;
			}
		}

		/// <summary>
		/// These do nothing here, unlike Word, where they move or extend the selection.
		/// </summary>
		public void MoveLeft(ref object unit, ref object count, ref object extend) { }
		public void MoveUp(ref object unit, ref object count, ref object extend) { }
		public void HomeKey(ref object unit, ref object extend) { }
		public void EndKey(ref object unit, ref object extend) { }
		public void SelectRow() { }
	}

	public class Range
	{
		private Application _app;
		internal Range(Application app, int end) { _app = app; End = end; }

		public int End { get; private set; }
		public PageSetup PageSetup { get { return _app.ActiveDocument.PageSetup; } }
		public ListFormat ListFormat { get { return new ListFormat(_app.Selection); } }
		public void InsertBreak(ref object type) { _app.Selection.InsertBreak(ref type); }
	}

	public class ListFormat
	{
		private Selection _selection;
		internal ListFormat(Selection selection) { _selection = selection; }

		public void ApplyBulletDefault(ref object defaultListBehavior) { _selection.Current.Bullet = true; }
		public void RemoveNumbers(ref object numberType) { _selection.Current.Bullet = false; }
	}

	public class Table
	{
		internal List<StringBuilder> Cells = new List<StringBuilder>();
		internal int Columns;

		internal Table(int rows, int columns)
		{
			Columns = columns;
			for (int i = 0; i < rows; i++)
				AddRow();
		}

		internal void AddRow()
		{
			for (int i = 0; i < Columns; i++)
				Cells.Add(new StringBuilder());
		}

		public override string ToString()
		{
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < Cells.Count; i++)
				text.Append("| ").Append(Cells[i]).Append(i % Columns == Columns - 1 ? (i == Cells.Count - 1 ? " |" : " |" + Environment.NewLine) : " ");
			return text.ToString();
		}
	}

	public class Tables
	{
		private Application _app;
		internal Tables(Application app) { _app = app; }

		public Table Add(Range range, int numRows, int numColumns, ref object defaultTableBehavior, ref object autoFitBehavior)
		{
			Table table = new Table(numRows, numColumns);
			_app.Selection.EnterTable(table);
			return table;
		}
	}

	// Built from the body's paragraphs whose style is a heading style, at Add and at Update.
	public class TableOfContents
	{
		private Document _document;
		internal Paragraph Block = new Paragraph(null, "");
		internal TableOfContents(Document document) { _document = document; }

		public WdTabLeader TabLeader { get; set; }

		public void Update()
		{
			StringBuilder text = new StringBuilder("[table of contents]");
			foreach (Paragraph paragraph in _document.Body)
				if (paragraph.Style != null && paragraph.Style.IndexOf("Heading", StringComparison.OrdinalIgnoreCase) >= 0 && paragraph.Text.Length > 0)
					text.Append(Environment.NewLine).Append("  ").Append(paragraph.Text);
			Block.Mark = text.ToString();
		}
	}

	public class TablesOfContents
	{
		private Document _document;
		private List<TableOfContents> _list = new List<TableOfContents>();
		internal TablesOfContents(Document document) { _document = document; }

		public WdTocFormat Format { get; set; }
		public TableOfContents this[int index] { get { return _list[index - 1]; } }

		public TableOfContents Add(Range range, ref object useHeadingStyles, ref object upperHeadingLevel,
			ref object lowerHeadingLevel, ref object useFields, ref object tableId, ref object rightAlignPageNumbers,
			ref object includePageNumbers, ref object addedStyles, ref object useHyperlinks,
			ref object hidePageNumbersInWeb, ref object useOutlineLevels)
		{
			TableOfContents toc = new TableOfContents(_document);
			toc.Update();
			_list.Add(toc);
			_document.App.Selection.InsertBlock(toc.Block);
			return toc;
		}
	}

	public class Styles
	{
		private Dictionary<string, Style> _styles = new Dictionary<string, Style>();

		// The template is not read, so a style is made the first time it is named.
		public Style get_Item(ref object index)
		{
			string name = Convert.ToString(index);
			// An unknown name makes a new style, unlike Word, which raises an error for a style
			// the document does not have.
			if (!_styles.ContainsKey(name))
				_styles[name] = new Style();
			return _styles[name];
		}
	}

	public class Style
	{
		private object _baseStyle;
		public Style() { Font = new Font(); ParagraphFormat = new ParagraphFormat(); }

		public Font Font { get; private set; }
		public ParagraphFormat ParagraphFormat { get; private set; }
		public void set_BaseStyle(ref object style) { _baseStyle = style; }
	}

	public class Font
	{
		public int Bold { get; set; }
		public int Italic { get; set; }
		public int AllCaps { get; set; }
		public WdUnderline Underline { get; set; }
		public string Name { get; set; }
		public float Size { get; set; }
	}

	public class ParagraphFormat
	{
		public WdParagraphAlignment Alignment { get; set; }
		public float SpaceBefore { get; set; }
		public float LeftIndent { get; set; }
	}

	public class Fields
	{
		private Selection _selection;
		internal Fields(Selection selection) { _selection = selection; }

		public void Add(Range range, ref object type, ref object text, ref object preserveFormatting)
		{
			// Types the trimmed code in braces as plain text, unlike Word, which inserts a real
			// field at the range.
			_selection.TypeText("{" + Convert.ToString(text).Trim() + "}");
		}
	}

	public class Cells { public Shading Shading = new Shading(); }

	public class Shading
	{
		public WdTextureIndex Texture { get; set; }
		public WdColor ForegroundPatternColor { get; set; }
		public WdColor BackgroundPatternColor { get; set; }
	}

	public class Rows { public int HeadingFormat { get; set; } }

	public class InlineShape
	{
		public float Width { get; set; }
		public float Height { get; set; }
	}

	// Pasted pictures are written as lines, not kept as shapes, so a selection holds none.
	public class InlineShapes
	{
		public int Count { get { return 0; } }
		public InlineShape this[int index] { get { throw new ArgumentOutOfRangeException("index"); } }
	}

	public class PageSetup
	{
		public PageSetup()
		{
			LeftMargin = RightMargin = TopMargin = BottomMargin = 70.85f;
			FooterDistance = 35.4f;
		}

		public float LeftMargin { get; set; }
		public float RightMargin { get; set; }
		public float TopMargin { get; set; }
		public float BottomMargin { get; set; }
		public float FooterDistance { get; set; }
		public WdOrientation Orientation { get; set; }
	}

	public class Options
	{
		public WdLineStyle DefaultBorderLineStyle { get; set; }
		public WdLineWidth DefaultBorderLineWidth { get; set; }
		public WdColor DefaultBorderColor { get; set; }
	}

	public class Window
	{
		private View _view = new View();
		private Pane _pane;
		public Window() { _pane = new Pane(_view); }

		public Document Document { get; internal set; }
		public View View { get { return _view; } }
		public Pane ActivePane { get { return _pane; } }
		public Pane[] Panes { get { return new Pane[] { null, _pane }; } }
	}

	public class Pane
	{
		internal Pane(View view) { View = view; }
		public View View { get; private set; }
		public void Close() { }
	}

	public class View
	{
		internal Selection Selection;
		internal Document Document;
		private WdSeekView _seekView;

		public WdSpecialPane SplitSpecial { get { return WdSpecialPane.wdPaneNone; } }
		public WdViewType Type { get; set; }

		// Moves the selection to the header, the footer or the body of the document.
		public WdSeekView SeekView
		{
			get { return _seekView; }
			set
			{
				_seekView = value;
				Selection.MoveTo(value == WdSeekView.wdSeekCurrentPageHeader ? Document.Header
					: value == WdSeekView.wdSeekCurrentPageFooter ? Document.Footer : Document.Body);
			}
		}
	}
}
