/*
 * Preview control holding a text box and a picture box that fill it, only one of them visible.
 * LoadFile chooses by lower-cased extension. Pictures go to the picture box and rtf loads as rich
 * text. Word and PowerPoint files are opened through Office automation and only their text is
 * shown. Any other file is read as text in the encoding that EncodingType.GetType returns for it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EncodingType = SOLRIFEN.MainLogin.frm_MainSimplify.EncodingType;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// The preview pane: a picture as a picture, Word and PowerPoint documents through Office, any
	/// other file as its text, read-only unless ReadOnly is cleared.
	/// </summary>
	public class OfficeEmbed : UserControl
	{
		public RichTextBox txtContent = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
		public PictureBox picContent = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Visible = false };

		public OfficeEmbed()
		{
			Controls.Add(txtContent);
			Controls.Add(picContent);
		}

		/// <summary>The text of a Word document, opened read-only through Office.</summary>
		internal static string WordText(string fileName)
		{
			// Word's Open takes its arguments by ref as objects, so the name and the read-only
			// flag are boxed, and Type.Missing fills every optional slot.
			object missing = Type.Missing, name = fileName, readOnly = true;
			Microsoft.Office.Interop.Word.ApplicationClass word = new Microsoft.Office.Interop.Word.ApplicationClass();
			Microsoft.Office.Interop.Word.Document doc = word.Documents.Open(ref name, ref missing, ref readOnly, ref missing, ref missing, ref missing, ref missing,
				ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
			string text = doc.Content.Text;
			doc.Close(ref missing, ref missing, ref missing);
			word.Quit(ref missing, ref missing, ref missing);
			return text;
		}

		public bool ReadOnly { get { return txtContent.ReadOnly; } set { txtContent.ReadOnly = value; } }

		public void LoadFile(string fileName)
		{
			string ext = Path.GetExtension(fileName).ToLower();
			// The extension is lower-cased first, so PHOTO.JPG also counts as a picture.
			bool picture = ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".bmp" || ext == ".gif";
			picContent.Visible = picture;
			txtContent.Visible = !picture;
			if (picture)
			{
				using (FileStream s = File.OpenRead(fileName))
					picContent.Image = Image.FromStream(s);
				return;
			}
			switch (ext)
			{
				case ".rtf":
					txtContent.LoadFile(fileName, RichTextBoxStreamType.RichText);
					return;
				case ".doc":
				case ".docx":
					txtContent.Text = WordText(fileName);
					return;
				case ".ppt":
				case ".pptx":
					Microsoft.Office.Interop.PowerPoint.ApplicationClass ppt = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
					Microsoft.Office.Interop.PowerPoint.Presentation p = ppt.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoCTrue,
						Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
					// Text is appended shape by shape, one line each, so the box is cleared first.
					// Shapes without a text frame are skipped.
					txtContent.Clear();
					foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in p.Slides)
						foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
							if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
								txtContent.AppendText(shape.TextFrame.TextRange.Text + "\n");
					p.Close();
					ppt.Quit();
					return;
				default:
					// Every extension not listed above, including unknown ones, is read as plain
					// text.
					txtContent.Text = File.ReadAllText(fileName, EncodingType.GetType(fileName));
					return;
			}
		}
	}
}
