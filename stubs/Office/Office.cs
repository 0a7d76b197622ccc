// Plain stand-in for Microsoft Office, a host program these machines lack, as the program drives
// it through the interop assemblies: opening a document or presentation gives the file's text as
// stored (no Office format is read); closing and quitting do nothing.
using System.Collections;
using System.IO;

namespace Microsoft.Office.Core
{
	public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1 }
}

namespace Microsoft.Office.Interop.Word
{
	public class Application
	{
		readonly Documents documents = new Documents();
		public Documents Documents { get { return documents; } }
		public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument) { }
	}

	public class ApplicationClass : Application
	{
	}

	public class Documents
	{
		/// <summary>
		/// Every argument but fileName is ignored here, unlike Word, which honours them. The
		/// encoding argument has no effect either: File.ReadAllText picks the encoding from a byte
		/// order mark, or else reads UTF-8.
		/// </summary>
		public Document Open(ref object fileName, ref object confirmConversions, ref object readOnly, ref object addToRecentFiles,
			ref object passwordDocument, ref object passwordTemplate, ref object revert, ref object writePasswordDocument,
			ref object writePasswordTemplate, ref object format, ref object encoding, ref object visible,
			ref object openAndRepair, ref object documentDirection, ref object noEncodingDialog, ref object xmlTransform)
		{
			return new Document { Content = new Range { Text = File.ReadAllText((string)fileName) } };
		}
	}

	public class Document
	{
		public Range Content { get; internal set; }
		public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument) { }
	}

	public class Range
	{
		public string Text { get; internal set; }
	}
}

namespace Microsoft.Office.Interop.Excel
{
	public class ApplicationClass
	{
		public void Quit() { }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using Microsoft.Office.Core;

	public class Application
	{
		readonly Presentations presentations = new Presentations();
		public Presentations Presentations { get { return presentations; } }
		public void Quit() { }
	}

	public class ApplicationClass : Application
	{
	}

	public class Presentations
	{
		/// <summary>A presentation of one slide whose one shape holds the file's text.</summary>
		public Presentation Open(string fileName, MsoTriState readOnly, MsoTriState untitled, MsoTriState withWindow)
		{
			// The readOnly, untitled and withWindow arguments are ignored here, unlike PowerPoint,
			// which applies them when it opens the file.
			Shape shape = new Shape { TextFrame = new TextFrame { TextRange = new TextRange { Text = File.ReadAllText(fileName) } } };
			Slide slide = new Slide();
			slide.Shapes.List.Add(shape);
			Presentation p = new Presentation();
			p.Slides.List.Add(slide);
			return p;
		}
	}

	public class Presentation
	{
		readonly Slides slides = new Slides();
		public Slides Slides { get { return slides; } }
		public void Close() { }
	}

	public class Slides : IEnumerable
	{
		internal readonly ArrayList List = new ArrayList();
		public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
	}

	public class Slide
	{
		readonly Shapes shapes = new Shapes();
		public Shapes Shapes { get { return shapes; } }
	}

	public class Shapes : IEnumerable
	{
		internal readonly ArrayList List = new ArrayList();
		public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
	}

	public class Shape
	{
		public MsoTriState HasTextFrame { get { return TextFrame == null ? MsoTriState.msoFalse : MsoTriState.msoTrue; } }
		public TextFrame TextFrame { get; internal set; }
	}

	public class TextFrame
	{
		public MsoTriState HasText { get { return string.IsNullOrEmpty(TextRange.Text) ? MsoTriState.msoFalse : MsoTriState.msoTrue; } }
		public TextRange TextRange { get; internal set; }
	}

	public class TextRange
	{
		public string Text { get; internal set; }
	}
}
