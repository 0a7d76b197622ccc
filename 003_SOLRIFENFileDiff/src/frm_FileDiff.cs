/*
 * Shows two documents side by side and colours the lines that fall outside a longest common
 * subsequence of their lines. Compare reads each file through ReadText, which uses Office interop
 * for Word and PowerPoint files and reads other files as text. It then splits the text into lines,
 * builds a suffix table of common-run lengths and walks it to fill DiffLines1 and DiffLines2. Show
 * writes each document and colours the marked lines. Setting both file names before the form loads
 * runs the compare at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SOLRIFEN.FileDiff
{
	/// <summary>
	/// Document compare: the two documents side by side, with the lines that the other document
	/// lacks marked. Office documents are read through Office; other files as text.
	/// </summary>
	public class frm_FileDiff : Form
	{
		readonly TextBox txtFile1 = new TextBox { Dock = DockStyle.Fill };
		readonly TextBox txtFile2 = new TextBox { Dock = DockStyle.Fill };
		readonly RichTextBox rtbFile1 = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, WordWrap = false };
		readonly RichTextBox rtbFile2 = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, WordWrap = false };
		static readonly Color Marked = Color.Red;

		public frm_FileDiff()
		{
			Text = "文档比较";
			Size = new Size(900, 600);
			TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
			layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			layout.Controls.Add(FileRow(txtFile1), 0, 0);
			layout.Controls.Add(FileRow(txtFile2), 1, 0);
			layout.Controls.Add(rtbFile1, 0, 1);
			layout.Controls.Add(rtbFile2, 1, 1);
			Button btnCompare = new Button { Text = "比较", Dock = DockStyle.Bottom };
			btnCompare.Click += delegate { Compare(); };
			Controls.Add(layout);
			Controls.Add(btnCompare);
			// With either name empty, the user picks the files and presses the compare button
			// instead.
			Load += delegate { if (FileName1 != "" && FileName2 != "") Compare(); };
		}

		Panel FileRow(TextBox box)
		{
			Panel row = new Panel { Dock = DockStyle.Fill };
			Button browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };
			browse.Click += delegate
			{
				using (OpenFileDialog dlg = new OpenFileDialog())
					if (dlg.ShowDialog(this) == DialogResult.OK)
						box.Text = dlg.FileName;
			};
			row.Controls.Add(box);
			row.Controls.Add(browse);
			return row;
		}

		public string FileName1 { get { return txtFile1.Text; } set { txtFile1.Text = value; } }
		public string FileName2 { get { return txtFile2.Text; } set { txtFile2.Text = value; } }

		/// <summary>The numbers (from 0) of the marked lines of each document after a compare.</summary>
		public List<int> DiffLines1 { get; private set; }
		public List<int> DiffLines2 { get; private set; }

		/// <summary>Shows both documents and marks the lines outside their longest common run of lines.</summary>
		public void Compare()
		{
			try
			{
				// "\r\n" is normalised so that Windows and Unix line ends compare equal. A
				// trailing newline gives a last empty line.
				string[] a = ReadText(FileName1).Replace("\r\n", "\n").Split('\n');
				string[] b = ReadText(FileName2).Replace("\r\n", "\n").Split('\n');
				// common[i, j] is the length of the longest common run of a[i..] and b[j..]. The
				// extra row and column of zeros are the base case. The table holds (a.Length+1) ×
				// (b.Length+1) ints.
				int[,] common = new int[a.Length + 1, b.Length + 1];
				for (int i = a.Length - 1; i >= 0; i--)
					for (int j = b.Length - 1; j >= 0; j--)
						common[i, j] = a[i] == b[j] ? common[i + 1, j + 1] + 1 : Math.Max(common[i + 1, j], common[i, j + 1]);
				DiffLines1 = new List<int>();
				DiffLines2 = new List<int>();
				int x = 0, y = 0;
				while (x < a.Length || y < b.Length)
				{
					if (x < a.Length && y < b.Length && a[x] == b[y]) { x++; y++; }
					else if (y == b.Length || (x < a.Length && common[x + 1, y] >= common[x, y + 1])) DiffLines1.Add(x++);
					else DiffLines2.Add(y++);
				}
				Show(rtbFile1, a, DiffLines1);
				Show(rtbFile2, b, DiffLines2);
			}
			catch (Exception ex)
			{
				// A read failure, such as a missing file or Office not being available, is shown
				// as a warning and leaves the earlier DiffLines and text as they were.
				MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>The lines, the marked ones in the marking colour: a text colour set on a selected range, which Mono's RichTextBox draws too.</summary>
		static void Show(RichTextBox box, string[] lines, List<int> marked)
		{
			// Joining with "\n" makes each line take its length plus 1 characters, which the
			// offset arithmetic below depends on.
			box.Text = string.Join("\n", lines);
			box.SelectAll();
			// Every line starts in the box's normal colour before the marks are applied.
			box.SelectionColor = box.ForeColor;
			for (int i = 0, start = 0; i < lines.Length; start += lines[i++].Length + 1)
				if (marked.Contains(i))
				{
					box.Select(start, lines[i].Length);
					box.SelectionColor = Marked;
				}
			// Collapses the selection to the start so that no text is left highlighted.
			box.Select(0, 0);
		}

		/// <summary>The document's text: Word and PowerPoint files through Office, others as stored.</summary>
		static string ReadText(string fileName)
		{
			// Word's Open takes ref object arguments. Type.Missing keeps an option at its default,
			// and readOnly opens the document without changing it.
			object missing = Type.Missing, name = fileName, readOnly = true;
			// The extension is compared in lower case. Files with no extension or any other
			// extension are read as plain text.
			switch (Path.GetExtension(fileName).ToLower())
			{
				case ".doc":
				case ".docx":
				case ".dot":
					Microsoft.Office.Interop.Word.ApplicationClass word = new Microsoft.Office.Interop.Word.ApplicationClass();
					Microsoft.Office.Interop.Word.Document doc = word.Documents.Open(ref name, ref missing, ref readOnly, ref missing, ref missing, ref missing, ref missing,
						ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
					string text = doc.Content.Text;
					// Closes the document and then quits the Word instance that this call started.
					doc.Close(ref missing, ref missing, ref missing);
					word.Quit(ref missing, ref missing, ref missing);
					return text;
				case ".ppt":
				case ".pptx":
					Microsoft.Office.Interop.PowerPoint.ApplicationClass ppt = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
					// The arguments open the presentation read-only, not as untitled, and without
					// a window.
					Microsoft.Office.Interop.PowerPoint.Presentation p = ppt.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoCTrue,
						Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
					List<string> texts = new List<string>();
					// Takes the text of each shape that has a text frame, slide by slide in shape
					// order, and adds one entry per shape.
					foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in p.Slides)
						foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
							if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
								texts.Add(shape.TextFrame.TextRange.Text);
					p.Close();
					ppt.Quit();
					return string.Join("\n", texts.ToArray());
				default:
					return File.ReadAllText(fileName);
			}
		}
	}
}
