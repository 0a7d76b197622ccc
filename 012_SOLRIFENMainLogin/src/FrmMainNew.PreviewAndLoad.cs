/*
 * Handles the document-list side of the main window: it trims groups in the identical-files list,
 * queues the checked rows of the import list for saving by the background worker, shows or hides
 * the preview pane and picks the list it previews, pulls plain text out of text, RTF, Word and
 * PowerPoint files, clips the window to a rounded outline, and on load reads plug-in forms,
 * images, tabs and menus. Most handlers first read the active tab's title, cut before any
 * bracketed count, to choose which ListView to work on. Rows are matched across lists by joining
 * column 7, the folder, with the item text, the file name. Saving only fills Savefileinfo and sets
 * Worktype before starting bw, which does the rest.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using SOLRIFEN.Common.PlugInInterface;
using SOLRIFEN.Common.Resources;
using SOLRIFEN.DBCommon;
using SOLRIFEN.Entity;
using SOLRIFEN.FileDiff;
using SOLRIFEN.FileSeach;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Log;
using SOLRIFEN.Utility;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlClient;
using Microsoft.Win32;
using SOLRIFEN.ZSTXManage;
using EncodingType = SOLRIFEN.MainLogin.frm_MainSimplify.EncodingType;
namespace SOLRIFEN.MainLogin
{
    public partial class FrmMainNew : Form
    {
        /// <summary>
        /// 删除重复列表项
        /// </summary>
        private void deleteLikeFiles()
        {
            // Only the 导入文档 and 全部 tabs pick a list to mirror removals into; on any other tab lv
            // stays null. Any exception, including an empty identical list where Items[0] does not
            // exist, ends the method silently, and the finally block restores the cursor.
            try
            {
                ListView lv = null;
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "导入文档":
                        lv = lvImportfile;
                        break;
                    case "全部":
                        lv = lvallfile;
                        break;
                }
                toolStripProgressBar1.Visible = true;
                toolStripProgressBar1.Value = 0;
                // The bar's maximum is taken from the row count before any row is removed.
                toolStripProgressBar1.Maximum = lvalikefile.Items.Count;
                tsslState.Text = "正在处理一键清除操作，请稍候...";
                file_count.Text = "";
                tsslAlikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                tsslLikeNum.Text = "";
                this.Cursor = Cursors.WaitCursor;
                // DoEvents lets the cleared status text and the wait cursor repaint before the
                // long loop starts.
                Application.DoEvents();
                // Rows of one group share a back colour and sit next to each other; the first
                // row's colour opens the first group, and that row is kept.
                Color FirstColor = lvalikefile.Items[0].BackColor;
                int deleteNum = 0;
                // Example with colours X,X,X,Y,Y: at i=1 the second X is removed, and again at i=1
                // the third; then i=1 meets Y, makes Y the group colour and paints that row white;
                // i=2 removes the last Y, leaving one X and one white row.
                for (int i = 1; i < lvalikefile.Items.Count; i++)
                {
                    if (FirstColor == lvalikefile.Items[i].BackColor)
                    {
                        // The folder in column 7 joined with the file name gives the full path
                        // that identifies the same file in the other list.
                        string deletePath = Path.Combine(lvalikefile.Items[i].SubItems[7].Text, lvalikefile.Items[i].Text);
                        // Only the first matching row in the chosen list is removed, then the
                        // search stops.
                        for (int j = 0; j < lv.Items.Count; j++)
                        {
                            string filepath = Path.Combine(lv.Items[j].SubItems[7].Text, lv.Items[j].Text);
                            if (deletePath == filepath)
                            {
                                lv.Items[j].Remove();
                                break;
                            }
                        }
                        lvalikefile.Items[i].Remove();
                        // Stepping i back keeps the loop on the same index, since the removal
                        // shifts the next row into it.
                        i--;
                        deleteNum++;

                    }
                    else
                    {
                        // A colour change starts a new group. Its colour is taken before the kept
                        // item is painted white, so the items that follow in that colour are
                        // removed.
                        FirstColor = lvalikefile.Items[i].BackColor;
                        lvalikefile.Items[i].BackColor = Color.White;

                    }
                    #region 显示进度条
                    toolStripProgressBar1.Value += 1;
                    Application.DoEvents();
                    #endregion
                }
                // Tabs whose title contains 相同 are reset to the bare title, dropping any text
                // added after it.
                foreach (Crownwood.DotNetMagic.Controls.TabPage tp in tbgImportFile.ActiveLeaf.TabPages)
                {
                    if (tp.Title.Contains("相同"))
                    {
                        tp.Title = "相同";
                    }
                }
                tsslState.Text = "";
                toolStripProgressBar1.Visible = false;

            }
            catch
            {

            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// 保存文件
        /// </summary>
        private void ogSaveFile()
        {
            // Only the 导入文档 tab can save; with any other tab active the method returns without a
            // message.
            try
            {
                ListView lv = null;
                switch (tabGroups.ActiveTabPage.Title)
                {
                    case "导入文档":
                        lv = lvImportfile;
                        break;
                    default:
                        return;
                }
                if (lv == null)
                {
                    MessageBox.Show("未导入数据,不能保存", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show("是否保存“" + tabGroups.ActiveTabPage.Title + "”列表的文档？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // Column 1 holds a size with an MB or KB suffix; MB values are scaled by 1024 so
                // the total is in KB, e.g. 1.5MB adds 1536 and 300KB adds 300. A text with neither
                // suffix fails to convert and ends in the error box below.
                float fileLength = 0;
                for (int i = lv.Items.Count - 1; i >= 0; i--)
                {
                    if (lv.Items[i].Checked)
                    {
                        if (lv.Items[i].SubItems[1].Text.Contains("MB"))
                            fileLength += Convert.ToSingle(lv.Items[i].SubItems[1].Text.Replace("MB", "")) * 1024;
                        else
                        {
                            fileLength += Convert.ToSingle(lv.Items[i].SubItems[1].Text.Replace("KB", ""));
                        }
                    }
                }
                // Dividing by 1024 gives MB, so the prompt appears above 1024 MB; 1,100,000 KB is
                // about 1074 MB and asks.
                if ((fileLength / 1024) > 1024)
                {
                    if (MessageBox.Show("所选择导入的文档超过1G，导入时会花费较长的时间，是否继续导入?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                // The size prompt comes first, so with nothing checked the total is 0 and only
                // this warning shows.
                if (!(lv.CheckedItems.Count > 0))
                {
                    MessageBox.Show("请选择待保存的文档！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int folderID = 0;
                string tempPath = "";
                // A tree node whose Tag is null or "0" stands for the data root with folder id 0;
                // otherwise the Tag is parsed as the folder id and the node's full path, less its
                // first three characters, is appended to GlobalParams.DataPath.
                if (tcFolder.SelectedNode.Tag == null || tcFolder.SelectedNode.Tag.ToString() == "0")
                {
                    tempPath = Path.Combine(GlobalParams.DataPath, "");
                }
                else
                {
                    folderID = int.Parse(tcFolder.SelectedNode.Tag.ToString());
                    tempPath = Path.Combine(GlobalParams.DataPath, tcFolder.SelectedNode.FullPath.Substring(3, tcFolder.SelectedNode.FullPath.Length - 3));
                }
                int Count = 0;
                // Each checked row becomes a five-field entry: folder id, target folder, file
                // name, source path and a running number from 0.
                for (int i = 0; i < lv.Items.Count; i++)
                {
                    if (lv.Items[i].Checked)
                    {
                        string FolderID = "";
                        // Dropping the first three characters of column 7 turns a folder like
                        // D:\Docs\A into Docs\A, so the source tree is rebuilt under the target
                        // folder.
                        string pathForder = Path.Combine(tempPath, lv.Items[i].SubItems[7].Text.Substring(3, lv.Items[i].SubItems[7].Text.Length - 3));

                        // HasFolder is keyed by lower-cased paths, so lookups ignore case. The
                        // lookup is repeated after SplitCreateFolder; if the key is still absent
                        // the save stops, and entries already added for earlier rows stay in
                        // Savefileinfo.
                        if (HasFolder[pathForder.ToLower()] == null)
                        {
                            SplitCreateFolder(folderID, tempPath, lv.Items[i].SubItems[7].Text.Substring(3, lv.Items[i].SubItems[7].Text.Length - 3));
                            if (HasFolder[pathForder.ToLower()] == null)
                            {
                                MessageBox.Show("创建文件夹失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            FolderID = HasFolder[pathForder.ToLower()].ToString();
                        }
                        else
                        {
                            FolderID = HasFolder[pathForder.ToLower()].ToString();
                        }
                        string[] data = new string[5];
                        data[0] = FolderID.ToString();
                        data[1] = pathForder;   //folder
                        data[2] = lv.Items[i].Text;     //path
                        data[3] = Path.Combine(lv.Items[i].SubItems[7].Text, lv.Items[i].Text);//obpath
                        data[4] = Count.ToString();
                        Count++;
                        Savefileinfo.Add(data);
                    }
                }
                // With the list built, the counters are cleared, Worktype marks the run as a save,
                // and the bar's maximum is the size of the whole Savefileinfo list.
                GC.Collect();
                tsslAlikeNum.Text = "";
                tsslLikeNum.Text = "";
                tsslNotLikeNum.Text = "";
                tsslState.Text = "正在保存文档";
                Worktype = WorkType.Is_SaveFile2;
                toolStripProgressBar1.Maximum = Savefileinfo.Count;
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Visible = true;
                Application.DoEvents();
                // If bw is already busy, no new run is started here.
                if (!bw.IsBusy) bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                // Any failure, such as a size or Tag that does not parse, is shown in a message
                // box.
                MessageBox.Show(ex.Message, "錯誤提示");
            }
        }

        private void chkautopreview_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                #region ---显示预览---
                string tabTitle = "";
                // Substring stops one character before '[', so a title like 相同 [5] gives 相同.
                if (tabGroups.ActiveTabPage.Title.Contains("["))
                {
                    tabTitle = tabGroups.ActiveTabPage.Title.Substring(0, tabGroups.ActiveTabPage.Title.IndexOf('[') - 1);
                }
                else
                {
                    tabTitle = tabGroups.ActiveTabPage.Title;
                }

                // An unknown tab leaves a new, empty ListView in lv, which takes the branch that
                // turns preview off.
                ListView lv = new ListView();
                switch (tabTitle)
                {
                    case "全部":
                        lv = lvallfile;
                        break;
                    case "相似":
                        lv = lvlikefile;
                        break;
                    case "相同":
                        lv = lvalikefile;
                        break;
                    case "临时文档":
                        lv = lvtempfile;
                        break;
                    case "锁定文档":
                        lv = lvlockfile;
                        break;
                    case "近期访问":
                        lv = lvnearfile;
                        break;
                    case "回收站":
                        lv = lvrecoverfile;
                        break;
                    case "导入文档":
                        lv = lvImportfile;
                        break;
                    case "查找文档":
                        lv = lvFindFile;
                        break;
                }
                // With no rows or no selection the checkbox is forced off. Setting Checked inside
                // its own CheckedChanged handler raises the event again, so the handler re-enters
                // once and AutoShowPreviewControl can run twice.
                if (!(lv.Items.Count > 0))
                {
                    chkautopreview.Checked = false;
                    AutoShowPreviewControl();
                    return;
                }
                if (lv.SelectedItems == null)
                {
                    chkautopreview.Checked = false;
                    AutoShowPreviewControl();
                    return;
                }
                if (lv.SelectedItems.Count == 0)
                {
                    chkautopreview.Checked = false;
                    AutoShowPreviewControl();
                    return;
                }
                #endregion
                AutoShowPreviewControl();
            }
            catch
            {
            }
        }
        private void AutoShowPreviewControl()
        {
            // When preview is off both option groups are hidden; when on they are shown.
            if (!chkautopreview.Checked)
            {
                groupBox1.Visible = false;
                groupBox2.Visible = false;
            }
            else
            {
                groupBox1.Visible = true;
                groupBox2.Visible = true;
                // Turning preview on always resets the layout to side by side and the mode to
                // text, which previews the selected row; with text already chosen no event comes,
                // so the preview is asked for here.
                radio_Horiz.Checked = true;
                if (radio_Text.Checked)
                    radio_Text_CheckedChanged(radio_Text, EventArgs.Empty);
                radio_Text.Checked = true;
            }
            // Panel2 of splitContainer2 is collapsed whenever the box is clear and shown when it
            // is set.
            this.splitContainer2.Panel2Collapsed = !chkautopreview.Checked;
        }

        private void chkIsLink_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The link window is built once and reused; it is placed against the right edge of
                // this form, level with its top, and shown or hidden to match the checkbox.
                if (F_FileLink==null)
                    F_FileLink = new frm_FileLink();
                F_FileLink.Location = new System.Drawing.Point(this.Left + this.Width, this.Top);
                F_FileLink.Visible = chkIsLink.Checked;
                return;
            }
            catch
            {
                // On any failure a fresh window replaces the old one and the same steps run again;
                // an exception here leaves the handler.
                F_FileLink = new frm_FileLink();
                F_FileLink.Location = new System.Drawing.Point(this.Left + this.Width, this.Top);
                F_FileLink.Visible = chkIsLink.Checked;
                return;
            }
        }


        private void radio_Horiz_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radio_Horiz.Checked)
                {
                    // Orientation.Vertical gives a vertical splitter, so the two panels sit side
                    // by side.
                    splitContainer2.Orientation = System.Windows.Forms.Orientation.Vertical;

                }
            }
            catch { }
        }

        private void radio_vertical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radio_vertical.Checked)
                {
                    // Orientation.Horizontal gives a horizontal splitter, stacking the panels top
                    // and bottom.
                    splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
                }
            }
            catch { }
        }

        private void radio_Word_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The Word option reuses the text handler, which chooses what to preview from the
                // active tab alone.
                radio_Text_CheckedChanged(sender, e);
            }
            catch { }
        }

        private void radio_Text_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The list is handed to previewfile by its control name as a string, not by
                // reference.
                string lv = "";
                string tabTitle = "";
                if (tabGroups.ActiveTabPage.Title.Contains("["))
                {
                    tabTitle = tabGroups.ActiveTabPage.Title.Substring(0, tabGroups.ActiveTabPage.Title.IndexOf('[') - 1);
                }
                else
                {
                    tabTitle = tabGroups.ActiveTabPage.Title;
                }
                switch (tabTitle)
                {
                    case "全部":
                        lv = "lvallfile";
                        break;
                    case "相似":
                        lv = "lvlikefile";
                        break;
                    case "相同":
                        lv = "lvalikefile";
                        break;
                    case "不同":
                        lv = "lvnotlikefile";
                        break;
                    // 临时文档, 锁定文档, 回收站 and 计划任务 leave the name empty and still call previewfile
                    // with it; titles not listed return without previewing.
                    case "临时文档":
                        break;
                    case "锁定文档":
                        break;
                    case "回收站":
                        break;
                    case "计划任务":
                        break;
                    case "近期访问":
                        lv = "lvnearfile";
                        break;
                    case "查找文档":
                        lv = "lvFindFile";
                        break;
                    case "导入文档":
                        lv = "lvImportfile";
                        break;
                    default:
                        return;
                }
                previewfile(lv);
            }
            catch
            {
            }
        }

        private string fileText(string fileName)
        {
            try
            {
                #region ---Text
                // The extension match is exact and case-sensitive, so .TXT or .DOCX match no case
                // and give an empty string, as does a missing file.
                string text = "";
                string file_type = "";
                if (File.Exists(fileName))
                {
                    Object filePath = fileName;
                    Object _true = true;
                    Object missing = System.Reflection.Missing.Value;
                    FileInfo fi = new FileInfo(fileName);
                    file_type = fi.Extension;

                    switch (file_type)
                    {
                        case ".txt":
                            // EncodingType.GetType picks the reader's encoding from the file. The
                            // first ReadLine is added before EndOfStream is tested, so an empty
                            // file still yields "\n".
                            StreamReader sr = new StreamReader(fileName, EncodingType.GetType(fileName));
                            sr.BaseStream.Seek(0, SeekOrigin.Begin);
                            text = sr.ReadLine() + "\n";
                            while (!sr.EndOfStream)
                            {
                                // Each line read is appended followed by "\n".
                                text = text + sr.ReadLine() + "\n";
                            }
                            sr.Close();
                            break;
                        case ".rtf":
                            using (RichTextBox rtf = new RichTextBox())
                            {
                                // RichTextBox parses the RTF and its Text property gives the
                                // content without formatting.
                                rtf.LoadFile(fileName, RichTextBoxStreamType.RichText);
                                text = rtf.Text;
                            }
                            break;
                        case ".doc":
                        case ".docx":
                        case ".dot":
                            Microsoft.Office.Interop.Word.ApplicationClass wordApp
                                = new Microsoft.Office.Interop.Word.ApplicationClass();
                            try
                            {
                                // The third argument of Documents.Open is ReadOnly, set true here;
                                // the others keep Word's defaults through Missing.
                                Microsoft.Office.Interop.Word.Document doc = wordApp.Documents.Open(ref filePath, ref missing, ref _true, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                                text = doc.Content.Text;
                                doc.Close(ref missing, ref missing, ref missing);
                                wordApp.Quit(ref missing, ref missing, ref missing);
                            }
                            catch
                            {
                                // If opening or reading fails Word is still told to quit, and text
                                // keeps its empty value.
                                wordApp.Quit(ref missing, ref missing, ref missing);
                            }
                            break;
                        case ".xls":
                        case ".xlsx":
                            Microsoft.Office.Interop.Excel.ApplicationClass excelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                            excelApp.Quit();
                            break;
                        case ".ppt":
                        case ".pptx":
                            Microsoft.Office.Interop.PowerPoint.Application pptApplication = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
                            // The three flags open the presentation read-only, not as untitled,
                            // and without a window.
                            Microsoft.Office.Interop.PowerPoint.Presentation ppts = pptApplication.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoCTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                            String strResult = "";
                            // Only shapes with a text frame that holds text are read; each adds
                            // its text and a newline, in slide and shape order.
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in ppts.Slides)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                                {
                                    if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            strResult += shape.TextFrame.TextRange.Text.ToString();
                                            strResult += "\n";
                                        }
                                    }
                                }
                            }
                            ppts.Close();
                            // After closing, the presentation and the application are released
                            // with ReleaseComObject and the references cleared.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(ppts);
                            ppts = null;
                            pptApplication.Quit();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(pptApplication);
                            pptApplication = null;
                            text = strResult;
                            break;
                    }
                }
                return text;
                #endregion
            }
            catch
            {
                // Any exception during extraction gives an empty string.
                return "";
            }
        }

        private string WordToRTF(string fileName)
        {
            try
            {
                #region ---当word文本火WPS文本打开时获取内容
                // Opens the file in Word read-only and returns its plain content text; any failure
                // returns an empty string.
                Microsoft.Office.Interop.Word.ApplicationClass wordApp
                    = new Microsoft.Office.Interop.Word.ApplicationClass();
                Object filePath = fileName;
                // The temp folder under the application base directory is deleted with its
                // contents and recreated on each call, so anything left there before is lost.
                string tempPath = AppDomain.CurrentDomain.BaseDirectory + "\\temp";
                if (!Directory.Exists(tempPath))
                    Directory.CreateDirectory(tempPath);
                else
                {
                    Directory.Delete(tempPath, true);
                    Directory.CreateDirectory(tempPath);
                }
                Object rtffilepath = tempPath + "\\" + Path.GetFileNameWithoutExtension(fileName) + ".rtf";
                object missing = System.Type.Missing;
                object _true = true;
                Microsoft.Office.Interop.Word.Document doc = wordApp.Documents.Open(ref filePath, ref missing, ref _true, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                string text = doc.Content.Text;
                doc.Close(ref missing, ref missing, ref missing);
                wordApp.Quit(ref missing, ref missing, ref missing);
                #endregion
                    return text;
             }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 设置窗体样式
        /// </summary>
        public void SetWindowRegion()
        {
            try
            {

                System.Drawing.Drawing2D.GraphicsPath FormPath;
                // The region spans the whole form from its origin, so all four corners are
                // rounded.
                Rectangle rect = new Rectangle(0,0 , this.Width, this.Height);
                // GetRoundedRectPath uses this value as the corner diameter, so 20 gives arcs of
                // radius 10.
                FormPath = GetRoundedRectPath(rect, 20);
                this.Region = new Region(FormPath);
            }
            catch
            {
            }
        }
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            try
            {

                // The value passed as radius becomes the side of the arc's bounding square, that
                // is, the diameter.
                int diameter = radius;
                Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
                // The arc square is moved to each corner in turn; the start angles 180, 270, 0 and
                // 90, each sweeping 90 degrees, trace the corners clockwise from the top left.
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

                // 左上角
                path.AddArc(arcRect, 180, 90);

                // 右上角
                arcRect.X = rect.Right - diameter;
                path.AddArc(arcRect, 270, 90);

                // 右下角
                arcRect.Y = rect.Bottom - diameter;
                path.AddArc(arcRect, 0, 90);

                // 左下角
                arcRect.X = rect.Left;
                path.AddArc(arcRect, 90, 90);

                // Consecutive arcs in one figure are joined by straight lines, giving the top,
                // right and bottom edges; CloseFigure adds the left edge back to the start.
                path.CloseFigure();
                return path;
            }
            catch
            {
                // On failure null comes back, building the Region then fails in SetWindowRegion,
                // and the window keeps its shape.
                return null;
            }
        }

        private void FrmMainNew_Load(object sender, EventArgs e)
        {
            try
            {
                //加载菜单
                string dllpath = System.IO.Path.Combine(Application.StartupPath, "PlugIn");
                // Plug-ins come from the PlugIn folder under the start-up path; if that folder is
                // absent GetFiles throws and the outer catch skips the images, tabs, menus and the
                // minimise step.
                Assembly assembly = null;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                #region ---插件加载---
                // Every DLL in the PlugIn folder is loaded. A file that fails to load or reflect
                // is skipped, and the rest are still read.
                foreach (string file in Directory.GetFiles(dllpath, "*.dll"))
                {
                    try
                    {
                    assembly = Assembly.LoadFile(file);
                    Type[] types = assembly.GetTypes();
                    foreach (Type t in types)
                    {
                        // Only types whose direct base type is FormInterface are taken; a type
                        // deriving from it through another class is passed over.
                        if (t.BaseType == typeof(SOLRIFEN.Common.PlugInInterface.FormInterface))
                        {
                            FormInterface formObject = (FormInterface)Activator.CreateInstance(t);
                            // Plug-ins are keyed by GetFunctionID; one with a null id is dropped,
                            // and for a repeated id the first one found keeps the slot.
                            if (formObject.GetFunctionID != null && formObjects[formObject.GetFunctionID] == null)
                            {
                                formObject.RemotingService = null;
                                formObjects[formObject.GetFunctionID] = formObject;

                            }
                        }
                    }
                    }
                    catch
                    {
                    }
                }//循环插件集合

                // Images whose resource names carry the SOLRIFEN_ prefix go into imageList1 under
                // their resource key.
                Hashtable h = SOLRIFEN.Common.Resources.SourcesWarehouse.GetPictureSourcesSet("SOLRIFEN_");
                foreach (DictionaryEntry de in h)
                {
                    imageList1.Images.Add(de.Key.ToString(), (Image)de.Value);
                }

                #endregion
                TabInit();
                InitMenu();

                // The window starts minimised when GlobalParams.IsMinimized is set.
                if (GlobalParams.IsMinimized)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
               
            }
            catch
            {
            }
            // timer2 is enabled outside the try, so it starts even when loading fails part way.
            timer2.Enabled = true;
        }
        /// <summary>
        /// 初始化菜单
        /// </summary>
        private void InitMenu()
        {
            try
            {
                // The menu is built only if Menus.xml sits in the application base directory;
                // otherwise the context menu is left as it is, and any error is swallowed.
                string menupath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Menus.xml");
                if (File.Exists(menupath))
                {
                    Menus m = new Menus();
                    m.ParentForm = this;
                    m.Path = menupath;
                    m.cnnInfo = this.cnnInfo;
                    m.CurrentUserInfo = this.CurrentUserInfo;
                    // Both handlers are attached before LoadAllMenu runs, so they are in place for
                    // any event raised while it fills contextMenuStrip2.
                    m.SetPlugInEvent += new Menus.SetPlugIn(SetPlugIn);
                    m.RefeshFaceEvent += new Menus.RefeshFace(menu_RefeshFaceEvent);
                    
                    m.LoadAllMenu(contextMenuStrip2, null);
                }
            }
            catch { }
        }

        private void menu_RefeshFaceEvent(string skinfacefile)
        {
            try
            {
                // Applies the skin file named by the menu event; a failure is ignored and the
                // current look stays.
                setFormStyle(skinfacefile);
            }
            catch
            {
            }
        }

    }
}
