using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SOLRIFEN.MainLogin
{
	/// <summary>
	/// The built-in text editor shown in a tab of the main window: its text, undo and redo of
	/// every change, and whether the text changed since it was loaded or saved.
	/// </summary>
	public class frm_FileNew : Form
	{
		/// <summary>Tells the main window which of undo and redo apply.</summary>
		public delegate void EnableControls(List<UndoElement> UndoStack, List<UndoElement> RedoStack);
		public event EnableControls EnableControlsEvent;

		/// <summary>The editor's text box: Find selects what it finds, as the framework's does on Windows (Mono's only returns where).</summary>
		public class EditorTextBox : RichTextBox
		{
			public new int Find(string str)
			{
				int at = base.Find(str);
				if (at >= 0)
					Select(at, str.Length);
				return at;
			}

			/// <summary>A .txt is saved as plain text in the system's encoding (Mono's plain-text save writes ASCII), any other file as rich text.</summary>
			public new void SaveFile(string path)
			{
				if (Path.GetExtension(path).ToLower() == ".txt")
					File.WriteAllText(path, Text, System.Text.Encoding.Default);
				else
					base.SaveFile(path);
			}
		}

		public EditorTextBox richTextBox1 = new EditorTextBox { Dock = DockStyle.Fill, AcceptsTab = true, HideSelection = false };
		public string filefullname;
		public string filename;
		readonly List<UndoElement> undoStack = new List<UndoElement>();
		readonly List<UndoElement> redoStack = new List<UndoElement>();
		bool restoring;
		bool changed;

		public frm_FileNew()
		{
			TopLevel = false;
			FormBorderStyle = FormBorderStyle.None;
			Controls.Add(richTextBox1);
			richTextBox1.TextChanged += new EventHandler(richTextBox1_TextChanged);
			Remember();
		}

		/// <summary>Whether the text changed since it was loaded or saved.</summary>
		public bool IsChange { get { return changed; } set { changed = value; } }

		public bool ReadOnly { get { return richTextBox1.ReadOnly; } set { richTextBox1.ReadOnly = value; } }

		void Remember()
		{
			undoStack.Add(new UndoElement { SelStart = richTextBox1.SelectionStart, TextLen = richTextBox1.TextLength, Text = richTextBox1.Text });
		}

		void Changed()
		{
			if (EnableControlsEvent != null)
				EnableControlsEvent(undoStack, redoStack);
		}

		private void richTextBox1_TextChanged(object sender, EventArgs e)
		{
			if (restoring)
				return;
			Remember();
			redoStack.Clear();
			changed = true;
			Changed();
		}

		void Restore(UndoElement state)
		{
			restoring = true;
			richTextBox1.Text = state.Text;
			richTextBox1.SelectionStart = Math.Min(state.SelStart, richTextBox1.TextLength);
			restoring = false;
			changed = true;
			Changed();
		}

		/// <summary>Takes back the last change.</summary>
		public void fileundo()
		{
			if (undoStack.Count < 2)
				return;
			redoStack.Add(undoStack[undoStack.Count - 1]);
			undoStack.RemoveAt(undoStack.Count - 1);
			Restore(undoStack[undoStack.Count - 1]);
		}

		/// <summary>Makes again the last change taken back.</summary>
		public void fileredo()
		{
			if (redoStack.Count == 0)
				return;
			UndoElement state = redoStack[redoStack.Count - 1];
			redoStack.RemoveAt(redoStack.Count - 1);
			undoStack.Add(state);
			Restore(state);
		}

		/// <summary>Shows the file's text (RTF as formatted text, Word through Office) as unchanged.</summary>
		public void showfiletext(string path)
		{
			restoring = true;
			string ext = Path.GetExtension(path).ToLower();
			if (ext == ".rtf")
				richTextBox1.LoadFile(path, RichTextBoxStreamType.RichText);
			else if (ext == ".doc" || ext == ".docx")
				richTextBox1.Text = OfficeEmbed.WordText(path);
			else
				richTextBox1.Text = File.ReadAllText(path, frm_MainSimplify.EncodingType.GetType(path));
			restoring = false;
			undoStack.Clear();
			redoStack.Clear();
			Remember();
			changed = false;
			Changed();
		}

		/// <summary>Shows the saved document's name in the caption and counts the text as saved.</summary>
		public void changefileName()
		{
			Text = filename;
			changed = false;
		}
	}
}
