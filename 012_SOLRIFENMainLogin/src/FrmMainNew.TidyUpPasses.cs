/*
 * Finds duplicate, near-duplicate and similar documents among the entries of Trans_List, where
 * each entry holds a path in slot 0 and an extension in slot 1. Each pass builds a matching key
 * per file and groups the files whose keys collide. It appends every grouped file to HTrans_List,
 * raises TranCount together with a counter for the pass, and sends each result row to
 * bw.ReportProgress as an 11-slot string array whose slot 9 carries a kind code. The same-document
 * and similar passes sort their pairs by group head and flip slot 10 at each new group. CZFileTran
 * instead checks one reference file against the rows of lvImportfile and fills two list views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Microsoft.VisualBasic; 
using Word = Microsoft.Office.Interop.Word;
using System.Data.SqlClient;
using Microsoft.Win32;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using SOLRIFEN.MailProject;
using SOLRIFEN.Utility;
using SOLRIFEN.Log;
using SOLRIFEN.Entity;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.FileSeach;
using SOLRIFEN.Common;
using SOLRIFEN.Common.Resources;
using System.Runtime.InteropServices.ComTypes;
using SOLRIFEN.FileDiff;

namespace SOLRIFEN.MainLogin
{
    /// <summary>
    /// 主界面基础类
    /// </summary>
    public partial class FrmMainNew : System.Windows.Forms.Form
    {
        #region 相同、相近整理代码

        /// <summary>
        /// 相同文档
        /// </summary>
        public void FolderTotalFileTranAlike()
        {
            // Any exception that escapes the steps below ends the pass with nothing more reported,
            // and rows already sent through bw.ReportProgress stay sent.
            try
            {
                bool isHaveFind = false;
                int filecount = 0;
                int i = 0;
                // TranAlikeCount starts again at zero on each run, while TranCount is only
                // incremented here, so it keeps the totals from other passes.
                TranAlikeCount = 0;
                // Maps the hex MD5 key to the first path seen with that hash; that path becomes
                // the head of its group.
                Hashtable htoneFile = new Hashtable();   //存放有相同官方的文件
                // Maps the name/size/date key to the first full path seen with it.
                Hashtable htoneFilename = new Hashtable();   //存放有相同的文件
                Hashtable htoneFile1 = new Hashtable();   //存放文件是否已被存放过
                // Holds every path already listed, so that a head or member is listed at most
                // once.
                Hashtable htComplete = new Hashtable();   //存放文件是否已被存放过
                List<string> ltoneFilename = new List<string>();
                // Each pair holds a group's head in onename and a member in twoname. The head is
                // also paired with itself, so it is listed among its own group's rows.
                List<FileTwoName> ltwoFilename = new List<FileTwoName>();
                bool bFileAlikeName = true;
                bool bFileAlikeSize = true;
                bool bFileAlikeDate = true;
                bool bFileAlikeText = false;
                string[] items_1 = new string[11];
                // A row with code "0" in slot 9 and progress 0 is a status row, and its text is in
                // slot 0.
                items_1[9] = "0"; items_1[0] = "正在处理相同文档"; bw.ReportProgress(0, items_1);
                #region 相同文档整理条件
                // Each criterion is on only when its config value is exactly "true"; a missing or
                // different value turns it off.
                if (GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileAlikeName") == "true")
                {
                    bFileAlikeName = true;
                }
                else
                {
                    bFileAlikeName = false;
                }
                if (GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileAlikeSize") == "true")
                {
                    bFileAlikeSize = true;
                }
                else
                {
                    bFileAlikeSize = false;
                }
                if (GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileAlikeDate") == "true")
                {
                    bFileAlikeDate = true;
                }
                else
                {
                    bFileAlikeDate = false;
                }
                // When content hashing is on, it replaces the name, size and date criteria
                // entirely; see the else branch below.
                if (GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileAlikeText") == "true")
                {
                    bFileAlikeText = true;
                }
                else
                {
                    bFileAlikeText = false;
                }
                #endregion

                i = 0;
                GC.Collect();
                // Trans_List is scanned in order, so the earlier file of any matching pair becomes
                // the head of its group.
                for (int m = 0; m < Trans_List.Count; m++)
                {
                    bool isFile1 = false;

                    FileStream fs = null;
                    string filename = Trans_List[m][0];
                    string[] items_61 = new string[11];
                    // Per-file progress in this pass uses code "4". A path that no longer exists
                    // is skipped without a result row.
                    items_61[0] = filename; items_61[9] = "4"; bw.ReportProgress(4, items_61);
                    if (File.Exists(filename))
                    {

                        string keyString = "";

                        FileInfo fileinfo = new FileInfo(filename);


                        #region 判断是否使用为文本MD5
                        if (bFileAlikeText)                                                                            //使用内容MD5排重
                        {
                            #region 文件MD5码计算
                            try
                            {
                                // The hash covers the raw bytes, so two files match only when they
                                // are byte-identical, whatever their names or dates. BitConverter
                                // writes pairs separated by dashes, and removing the dashes leaves
                                // 32 hex characters.
                                fs = File.Open(filename, FileMode.Open, FileAccess.Read);
                                MD5CryptoServiceProvider md5serviceMd5 = new MD5CryptoServiceProvider();
                                byte[] result = md5serviceMd5.ComputeHash(fs);
                                keyString = BitConverter.ToString(result);
                                keyString = keyString.Replace("-", "");
                                fs.Close();
                            }
                            catch
                            {
                                // A file that cannot be opened or hashed is skipped, and the pass
                                // goes on with the next file.
                                if (fs != null)
                                {
                                    fs.Close();
                                }
                                continue;
                            }
                            #endregion

                            try
                            {
                                // Hashtable.Add throws on a key that is already present, and that
                                // exception is the duplicate test. The first file with a given
                                // hash is stored and reported as a status row, and any later file
                                // with the same hash goes into the catch.
                                htoneFile.Add(keyString, filename);  //判断是否重复
                                string[] items_7 = new string[11];
                                items_7[0] = filename; items_7[9] = "0"; bw.ReportProgress(0, items_7);
                            }
                            catch
                            {
                                isFile1 = true;

                                #region MD5排重
                                // The earlier file that holds this hash is the head of the group.
                                string oneFilename = htoneFile[keyString].ToString();

                                //如果在整理出的文档中存在此文档则不再赋予此笔记录
                                try
                                {
                                    // Only the first duplicate of a head gets past this Add. The
                                    // head's self-pair and its HTrans_List entry are then added
                                    // once, and later duplicates throw here and go straight to the
                                    // member step.
                                    htComplete.Add(oneFilename, oneFilename);


                                    FileTwoName fto = new FileTwoName();
                                    fto.onename = oneFilename;
                                    fto.twoname = oneFilename;
                                    ltwoFilename.Add(fto);

                                    string[] Trans_List1 = new string[2];
                                    Trans_List1[0] = oneFilename;
                                    // The extension recorded for the head is taken from the
                                    // current file. With content hashing, files whose extensions
                                    // differ can still share a hash.
                                    Trans_List1[1] = fileinfo.Extension.Replace(".", "");
                                    HTrans_List.Add(Trans_List1);

                                    // The head is counted here and each member is counted below,
                                    // so a group of three files adds 3 to both counters.
                                    TranCount++;
                                    TranAlikeCount++;
                                    string[] items_7 = new string[11];
                                    items_7[0] = oneFilename; items_7[9] = "0"; bw.ReportProgress(0, items_7);
                                }
                                catch
                                {
                                }

                                TranCount++;
                                TranAlikeCount++;
                                string[] items_8 = new string[11];
                                items_8[0] = filename; items_8[9] = "0"; bw.ReportProgress(0, items_8);
                                htComplete.Add(filename, filename);
                                // This pair links the current file to its head, so the sort below
                                // puts the two rows together.
                                FileTwoName ftoTwo = new FileTwoName();
                                ftoTwo.onename = oneFilename;
                                ftoTwo.twoname = fileinfo.FullName;
                                ltwoFilename.Add(ftoTwo);

                                string[] Trans_List2 = new string[2];
                                Trans_List2[0] = fileinfo.FullName;
                                Trans_List2[1] = fileinfo.Extension.Replace(".", "");
                                HTrans_List.Add(Trans_List2);
                                filecount++;
                                #endregion

                            }
                        }
                        #endregion
                        else
                        {
                            // The key is the chosen criteria joined without separators. For a file
                            // named a.doc of 1024 bytes, with name and size on, it is "a.doc1024".
                            // With all three criteria off the key is empty, so every file after
                            // the first lands in one group headed by the first file.
                            string keyString1 = "";
                            #region 文件相同
                            if (bFileAlikeName == true)
                            {
                                keyString1 += fileinfo.Name;
                            }

                            if (bFileAlikeSize == true)
                            {
                                keyString1 += fileinfo.Length.ToString();
                            }
                            if (bFileAlikeDate == true)
                            {
                                // Date parts are written without zero padding, down to the second.
                                // Files must therefore share the modification second as well as
                                // any other chosen part.
                                keyString1 += fileinfo.LastWriteTime.Year.ToString()+fileinfo.LastWriteTime.Month.ToString()+
                                    fileinfo.LastWriteTime.Day.ToString()+fileinfo.LastWriteTime.Hour.ToString()+
                                    fileinfo.LastWriteTime.Minute.ToString()+fileinfo.LastWriteTime.Second.ToString();
                            }

                            try
                            {
                                // As with the hash table above, an Add that throws marks a
                                // duplicate key, and the first path stays as the head.
                                htoneFilename.Add(keyString1, fileinfo.FullName);
                            }
                            catch
                            {
                                isFile1 = true;
                                #region 文件名相同排重
                                string oneFilename = htoneFilename[keyString1].ToString();
                                //如果在整理出的文档中存在此文档则不再赋予此笔记录
                                try
                                {
                                    // Adds the head once per group, as in the hash branch.
                                    htComplete.Add(oneFilename, oneFilename);
                                    FileTwoName fto = new FileTwoName();
                                    fto.onename = oneFilename;
                                    fto.twoname = oneFilename;
                                    ltwoFilename.Add(fto);

                                    string[] Trans_List1 = new string[2];
                                    Trans_List1[0] = oneFilename;
                                    Trans_List1[1] = fileinfo.Extension.Replace(".", "");
                                    HTrans_List.Add(Trans_List1);

                                    TranCount++;
                                    TranAlikeCount++;
                                    string[] items_9 = new string[11];
                                    items_9[0] = oneFilename; items_9[9] = "0"; bw.ReportProgress(0, items_9);
                                }
                                catch
                                {
                                }

                                // Unlike the hash branch, the member is listed only if its full
                                // path is not yet complete, so a path that has already been listed
                                // is not listed again.
                                try
                                {
                                    htComplete.Add(fileinfo.FullName, fileinfo.FullName);
                                    FileTwoName fto = new FileTwoName();
                                    fto.onename = htoneFilename[keyString1].ToString();
                                    fto.twoname = fileinfo.FullName;
                                    ltwoFilename.Add(fto);

                                    string[] Trans_List1 = new string[2];
                                    Trans_List1[0] = fileinfo.FullName;
                                    Trans_List1[1] = fileinfo.Extension.Replace(".", "");
                                    HTrans_List.Add(Trans_List1);

                                    TranCount++;
                                    TranAlikeCount++;
                                    string[] items_9 = new string[11];
                                    items_9[0] = filename; items_9[9] = "0"; bw.ReportProgress(0, items_9);
                                    htComplete.Add(filename, filename);
                                }
                                catch
                                {
                                }
                                #endregion
                            }
                            #endregion
                        }
                    }
                }
                // From here on, the pairs gathered above are turned into result rows, grouped by
                // head.
                string keyString2 = "";
                bool isTemp = false;
                // Sorting by head path places each group's rows next to each other. The order
                // inside a group follows the sort, not the scan.
                ltwoFilename.Sort(delegate(FileTwoName left, FileTwoName right) 
                {
                    return left.onename.CompareTo(right.onename);
                });
                foreach (FileTwoName fto in ltwoFilename)
                {
                    string oneFilename = fto.onename;
                    string twoFilename = fto.twoname;

                    #region 整理一致或不一致的记录
                    // isTemp flips each time the head changes, so neighbouring groups alternate.
                    // With heads A, A, B, B, C the flags are false, false, true, true, false.
                    if (keyString2 == "")
                    {
                        keyString2 = oneFilename;
                    }
                    else
                    {
                        if (keyString2 != oneFilename)
                        {
                            keyString2 = oneFilename;
                            isTemp = !isTemp;
                        }
                    }
                    #endregion
                    FileInfo fileinfo = new FileInfo(twoFilename);
                    string[] items_3 = new string[11];
                    // Size is shown in whole kilobytes using integer division: 1500 bytes shows as
                    // 1KB, and any file under 1024 bytes shows as 0KB.
                    items_3[0] = fileinfo.Name; items_3[1] = Convert.ToString(fileinfo.Length / 1024) + "KB";
                    items_3[2] = fileinfo.Extension.Replace(".", "");
                    // Every row gets the same lock-state text and an empty slot 8.
                    items_3[3] = "未锁定";
                    items_3[4] = fileinfo.LastWriteTime.ToString();
                    items_3[5] = fileinfo.LastAccessTime.ToString();
                    items_3[6] = fileinfo.CreationTime.ToString();
                    items_3[7] = fileinfo.DirectoryName;
                    // Code "1" in slot 9 together with progress 1 marks a same-document result
                    // row, and slot 10 carries the group flag.
                    items_3[8] = ""; items_3[9] = "1";
                    if (isTemp)
                    {
                        items_3[10] = "true";
                    }
                    else
                    {
                        items_3[10] = "false";
                    }
                    bw.ReportProgress(1, items_3);

                }

            }
            catch
            {
            }
        }
        #endregion

        #region 不同文件之间的整理
        /// <summary>
        /// 相近整理代码
        /// </summary>
        private void FolderTotalFileTranNotlike()
        {
            try
            {
                bool isHaveFind = false;
                int filecount = 0;
                int i = 0;
                // TranNotlikeCount starts again at zero, while TranCount keeps counting up.
                TranNotlikeCount = 0;
                List<string> ltoneFilename = new List<string>();
                List<FileTwoName> ltwoFilename = new List<FileTwoName>();
                Hashtable htcomplete = new Hashtable();

                // Clearing HTrans_List drops any entries that earlier passes added, so afterwards
                // it holds only the files this pass lists.
                HTrans_List.Clear();

                string[] items_0 = new string[11];
                items_0[9] = "0"; items_0[0] = "正在处理不同文档"; bw.ReportProgress(0, items_0);

                // FileSizeValue is a percentage, and an empty value means 5. decimal.Parse throws
                // on text that is not a number, and that ends the pass through the outer catch.
                string NotTranSize = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileSizeValue");
                if (NotTranSize == "")
                {
                    NotTranSize = "5";
                }

                decimal TranSize = decimal.Parse(NotTranSize);

                i = 0;
                for (int m = 0; m < Trans_List.Count; m++)
                {
                    string filename = Trans_List[m][0];
                    string[] items_61 = new string[11];
                    // Per-file progress in this pass uses code "6".
                    items_61[0] = filename; items_61[9] = "6"; bw.ReportProgress(6, items_61);
                    if (File.Exists(filename))
                    {
                        try
                        {
                            // A path already in htcomplete is skipped before any comparison. This
                            // covers both a repeated entry and a file marked as a match by an
                            // earlier file.
                            htcomplete.Add(filename, filename);
                        }
                        catch
                        {
                            continue;
                        }


                        FileStream fs = null;
                        FileInfo fileinfo = new FileInfo(filename);


                        i = i + 1;
                        #region 去除相同，得到大小相近的文件


                        isHaveFind = false;
                        // Every other file in the list is compared. For A and B that match, A is
                        // dropped from this listing and B is marked complete, so neither file is
                        // listed, and a later C that matches A is not listed either.
                        for (int k = 0; k < Trans_List.Count; k++)
                        {
                            if (k == m)
                                continue;

                            FileInfo fileinfo1 = new FileInfo(Trans_List[k][0]);

                            // Names are lowercased, have the extension text removed, and match
                            // when one contains the other. For example, report.doc and
                            // report_v2.doc give report and report_v2, so they match.
                            string Name = fileinfo.Name.ToLower().Replace(fileinfo.Extension, "");
                            string Name1 = fileinfo1.Name.ToLower().Replace(fileinfo1.Extension, "");
                            // Extensions must be equal, including case. A zero-length file never
                            // matches, because the size test divides by its length.
                            if ((fileinfo.Extension == fileinfo1.Extension) && ((Name.IndexOf(Name1) >= 0) || (Name1.IndexOf(Name) >= 0)) && (fileinfo.Length > 0))
                            {

                                // The size difference is taken as a percentage of this file's
                                // length. For 1000 and 1040 bytes it is 40 / 1000 * 100 = 4, which
                                // is within the default of 5.
                                if ((Math.Abs((decimal)fileinfo.Length - (decimal)fileinfo1.Length) / (decimal)fileinfo.Length * 100) <= TranSize)
                                {
                                    try
                                    {
                                        // The matching file is marked so that its own turn is
                                        // skipped later. If it was already marked, the Add throws
                                        // and the exception is ignored.
                                        htcomplete.Add(fileinfo1.FullName, fileinfo1.FullName);
                                    }
                                    catch
                                    {
                                    }
                                    isHaveFind = true;
                                    // The first match is enough, and the remaining files in the
                                    // list are not checked against this one.
                                    break;
                                }

                            }

                        }
                        // A match requires a non-empty file, so this lists exactly the files that
                        // found no match, including every empty file.
                        if (!(isHaveFind && fileinfo.Length != 0))
                        {
                            filecount = filecount + 1;
                            ltoneFilename.Add(fileinfo.FullName);

                            string[] Trans_List1 = new string[2];
                            Trans_List1[0] = Trans_List[m][0];
                            Trans_List1[1] = Trans_List[m][1];
                            // The HTrans_List entry copies both slots of the Trans_List entry and
                            // keeps its recorded extension.
                            HTrans_List.Add(Trans_List1);
                            TranCount++;
                            TranNotlikeCount++;
                            string[] items_9 = new string[11];
                            items_9[0] = fileinfo.FullName; items_9[9] = "0"; bw.ReportProgress(0, items_9);
                        }
                        #endregion
                    }
                }
                // Result rows are sent only after the whole scan, with code "3" and progress 3,
                // and without a group flag in slot 10.
                foreach (string Temp_filename in ltoneFilename)
                {
                    FileInfo fileinfo = new FileInfo(Temp_filename);

                    string[] items1 = new string[11];
                    items1[0] = fileinfo.Name; items1[1] = Convert.ToString(fileinfo.Length / 1024) + "KB";
                    items1[2] = fileinfo.Extension.Replace(".", "");
                    items1[3] = "未锁定";
                    items1[4] = fileinfo.LastWriteTime.ToString();
                    items1[5] = fileinfo.LastAccessTime.ToString();
                    items1[6] = fileinfo.CreationTime.ToString();
                    items1[7] = fileinfo.DirectoryName;
                    items1[8] = ""; items1[9] = "3";
                    bw.ReportProgress(3, items1);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 相似文档整理条

        /// <summary>
        /// 相似文档整理代码
        /// </summary>
        private void FolderTotalFileTranlike()
        {
            try
            {
                int i = 0, filecount = 0;
                // TranlikeCount starts again at zero, while TranCount and HTrans_List keep
                // whatever earlier passes left in them.
                TranlikeCount = 0;
                // ht1 maps the first part of a file's text to the first file that had it, and ht2
                // does the same for the last part.
                Hashtable ht1 = new Hashtable();
                Hashtable ht2 = new Hashtable();
                // Shared by both tables, so a head is listed once even if it heads groups in both.
                Hashtable htSeeds = new Hashtable();   //存放已列出的原文件
                List<FileTwoName> ltwoFilename = new List<FileTwoName>();
                decimal TranSize = 75;
                string[] items_0 = new string[11];
                items_0[9] = "0"; items_0[0] = "正在处理相似文档"; bw.ReportProgress(0, items_0);
                // FileTextValue sets the split point as a percentage of the text length, and an
                // empty value means 75.
                string NotTranSize = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileTextValue");
                if (NotTranSize == "")
                {
                    NotTranSize = "75";
                }

                TranSize = decimal.Parse(NotTranSize);
                // One Word instance and one PowerPoint instance are started for the whole pass,
                // and released after the loop.
                Word.ApplicationClass wordxls = new Word.ApplicationClass();
                Word.Document wordxlsdoc = null;
                PowerPoint.Application wordxPPT = new PowerPoint.ApplicationClass();


                object missing = System.Reflection.Missing.Value;
                object TRUE = true;
                object oPassword = "123";

                filecount = 0;
                try
                {
                for (int m = 0; m < Trans_List.Count; m++)
                {
                    bool isFile1 = false;

                    FileStream fs = null;
                    string filename = Trans_List[m][0];

                    string[] items_61 = new string[11];
                    // Per-file progress in this pass uses code "5".
                    items_61[0] = filename; items_61[9] = "5"; bw.ReportProgress(5, items_61);
                    if (File.Exists(filename))
                    {

                        string keyString = "";

                        FileInfo fileinfo = new FileInfo(filename);
                        filecount += 1;

                        #region 取得文本整理条件

                        #region 初始化变量
                        string filetext = "";
                        string tranText1 = "";//相同查询条件
                        string tranText2 = "";//相近查询条件
                        // The extension is everything after the last dot of the name. A name
                        // without a dot gives the whole name.
                        string ext = fileinfo.Name.Substring(fileinfo.Name.LastIndexOf(".") + 1, fileinfo.Name.Length - fileinfo.Name.LastIndexOf(".") - 1);
                        string extLower = ext.ToLower();
                        char[] charsToTrim = { ' ', '-', '\'', '"', '\\' };
                        #endregion 
                        // Only these six extensions, compared lowercased, get a text key. Files
                        // with any other extension take no part in grouping here.
                        if (extLower == "doc" || extLower == "docx" || extLower == "txt" || extLower == "rtf" || extLower == "ppt" || extLower == "pptx")
                        {
                            #region 开始处理
                            // The text from fileText is kept for .txt and .rtf, and for any
                            // extension the switch below does not match, such as .DOC.
                            filetext = fileText(fileinfo.FullName);
                            #endregion
                            #region 进行判断是什么文档，要想查询出文档的信息，必须使用文档的专用对象的打开方法取得文档的信息
                            {
                                object path = fileinfo.FullName;
                                if (File.Exists(fileinfo.FullName))
                                {
                                    // The switch uses the extension as written, with its dot and
                                    // its case.
                                    switch (fileinfo.Extension)
                                    {
                                        case ".doc":
                                        case ".docx":
                                        case ".dot":
                                            //打开文档，把文档的内容转换为文本格式
                                            try
                                            {
                                                // Opens the document read-only in the shared Word
                                                // instance and takes its whole content as plain
                                                // text. If this fails, the text is left empty.
                                                wordxlsdoc = wordxls.Documents.Open(ref path, ref missing, ref TRUE, ref missing, ref oPassword, ref oPassword, ref missing, ref oPassword, ref oPassword, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                                                filetext = wordxlsdoc.Content.Text;
                                                wordxlsdoc.Close(ref missing, ref missing, ref missing);
                                            }
                                            catch
                                            {
                                                wordxlsdoc.Close(ref missing, ref missing, ref missing);
                                                filetext = "";
                                            }

                                            break;
                                        case "xls":
                                        case "xlsx":
                                            break;
                                        case ".ppt":
                                        case ".pptx":
                                            //打开文档，获取文件的内容
                                            PowerPoint.Presentation pptPresentation = wordxPPT.Presentations.Open(fileinfo.FullName, Microsoft.Office.Core.MsoTriState.msoCTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                                            string filetextppt = "";
                                            foreach (PowerPoint.Slide ppSlide in pptPresentation.Slides)
                                            {
                                                foreach (PowerPoint.Shape oShape in ppSlide.Shapes)
                                                {
                                                    if (oShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                                    {
                                                        if (oShape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                                        {
                                                            filetextppt += oShape.TextFrame.TextRange.Text.ToString();
                                                            filetextppt += "/n";
                                                        }
                                                    }
                                                }
                                            }
                                            pptPresentation.Close();
                                            // Releasing the COM reference for each presentation
                                            // lets PowerPoint drop it before the next file opens;
                                            // the listing does not depend on it succeeding.
                                            try { System.Runtime.InteropServices.Marshal.ReleaseComObject(pptPresentation); } catch { }
                                            pptPresentation = null;

                                            filetext = filetextppt;
                                            break;
                                        default:

                                            break;

                                    }
                                }
                            }


                            #endregion

                            #region 生成两段条件
                            // Straight single quotes become a typographic quote, and the listed
                            // characters are trimmed from both ends before the text is split.
                            filetext = filetext.Replace("\'", "‘");
                            filetext = filetext.Replace("\\n", "");
                            filetext = filetext.Trim(charsToTrim);
                            if (filetext != "")
                            {
                                // The split point is TranSize percent of the length. For 200
                                // characters at 75 it is 150, so the first part is characters 0 to
                                // 149 and the second part is the last 50. At 100 the second part
                                // is empty, and at 0 the first part is.
                                int firstLength = (filetext.Length) * (int.Parse(TranSize.ToString())) / 100;
                                tranText1 = filetext.Substring(0, firstLength);
                                tranText2 = filetext.Substring(firstLength, filetext.Length - firstLength);
                            }
                            #endregion

                            #endregion

                            // A file whose first part equals an earlier file's first part joins
                            // that file's group. The continue below then skips its second-part
                            // test.
                            if (tranText1 != "")
                            {
                                try
                                {
                                    // Each new first part is stored with its file as the head.
                                    ht1.Add(tranText1, fileinfo.FullName);
                                }
                                catch
                                {
                                    string oneFilename = ht1[tranText1].ToString();
                                    // The original is listed once, at its first match; adding it
                                    // to htSeeds again throws and skips it.
                                    try
                                    {
                                        htSeeds.Add(oneFilename, oneFilename);
                                        FileTwoName fto = new FileTwoName();
                                        fto.onename = oneFilename;
                                        fto.twoname = oneFilename;
                                        ltwoFilename.Add(fto);

                                        string[] Trans_List3 = new string[2];
                                        Trans_List3[0] = oneFilename;
                                        Trans_List3[1] = fileinfo.Extension.Replace(".", "");
                                        HTrans_List.Add(Trans_List3);
                                        TranCount++;
                                        TranlikeCount++;


                                        string[] items_9 = new string[11];
                                        items_9[0] = oneFilename; items_9[9] = "0"; bw.ReportProgress(0, items_9);
                                    }
                                    catch
                                    {
                                    }

                                    // Unlike the same-document pass, no completed-path check
                                    // guards the member here.
                                    try
                                    {
                                        FileTwoName fto = new FileTwoName();
                                        fto.onename = ht1[tranText1].ToString();
                                        fto.twoname = fileinfo.FullName;
                                        ltwoFilename.Add(fto);

                                        string[] Trans_List3 = new string[2];
                                        Trans_List3[0] = fileinfo.FullName;
                                        Trans_List3[1] = fileinfo.Extension.Replace(".", "");
                                        HTrans_List.Add(Trans_List3);
                                        TranCount++;
                                        TranlikeCount++;
                                        string[] items_9 = new string[11];
                                        items_9[0] = fileinfo.FullName; items_9[9] = "0"; bw.ReportProgress(0, items_9);
                                    }
                                    catch
                                    {
                                    }
                                    continue;
                                }
                            }
                            // Reached only when the first part was new or empty. Files whose last
                            // parts are equal join the group of the first file with that ending,
                            // so one file can head a first-part group and also be a member of a
                            // second-part group.
                            if (tranText2 != "")
                            {
                                try
                                {
                                    // Each new last part is stored with its file as the head.
                                    ht2.Add(tranText2, fileinfo.FullName);
                                }
                                catch
                                {
                                    string oneFilename = ht2[tranText2].ToString();
                                    try
                                    {
                                        // Because htSeeds is shared with the first-part branch, a
                                        // head already listed from either table is not listed
                                        // again.
                                        htSeeds.Add(oneFilename, oneFilename);
                                        FileTwoName fto = new FileTwoName();
                                        fto.onename = oneFilename;
                                        fto.twoname = oneFilename;
                                        ltwoFilename.Add(fto);

                                        string[] Trans_List3 = new string[2];
                                        Trans_List3[0] = oneFilename;
                                        Trans_List3[1] = fileinfo.Extension.Replace(".", "");
                                        HTrans_List.Add(Trans_List3);
                                        TranCount++;
                                        TranlikeCount++;
                                        string[] items_9 = new string[11];
                                        items_9[0] = oneFilename; items_9[9] = "0"; bw.ReportProgress(0, items_9);

                                    }
                                    catch
                                    {
                                    }

                                    try
                                    {
                                        FileTwoName fto = new FileTwoName();
                                        fto.onename = ht2[tranText2].ToString();
                                        fto.twoname = fileinfo.FullName;
                                        ltwoFilename.Add(fto);

                                        string[] Trans_List3 = new string[2];
                                        Trans_List3[0] = fileinfo.FullName;
                                        Trans_List3[1] = fileinfo.Extension.Replace(".", "");
                                        HTrans_List.Add(Trans_List3);
                                        TranCount++;
                                        TranlikeCount++;
                                        string[] items_9 = new string[11];
                                        items_9[0] = fileinfo.FullName; items_9[9] = "0"; bw.ReportProgress(0, items_9);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                    }
                }
                }
                finally
                {
                // Quit runs also when the loop throws.
                wordxls.Quit(ref missing, ref missing, ref missing);
                wordxls = null;
                //关闭ppttemp这个process程序

                wordxPPT.Quit();

                // The listing below does not depend on this clean-up succeeding.
                try { System.Runtime.InteropServices.Marshal.ReleaseComObject(wordxPPT); } catch { }
                wordxPPT = null;
                }
                string keyString2 = "";
                bool isTemp = false;

                // Pairs from both tables are sorted together by head, so a file that heads groups
                // in both tables appears as a single group.
                ltwoFilename.Sort(delegate(FileTwoName left, FileTwoName right) 
                {
                    return left.onename.CompareTo(right.onename);
                });
                foreach (FileTwoName fto in ltwoFilename)
                {
                    string oneFilename = fto.onename;
                    string twoFilename = fto.twoname;
                    if (keyString2 == "")
                    {
                        keyString2 = oneFilename;
                    }
                    else
                    {
                        if (keyString2 != oneFilename)
                        {
                            keyString2 = oneFilename;
                            isTemp = !isTemp;
                        }
                    }

                    FileInfo fileinfo = new FileInfo(twoFilename);
                    string[] items_3 = new string[11];
                    items_3[0] = fileinfo.Name; items_3[1] = Convert.ToString(fileinfo.Length / 1024) + "KB";
                    items_3[2] = fileinfo.Extension.Replace(".", "");
                    items_3[3] = "未锁定";
                    items_3[4] = fileinfo.LastWriteTime.ToString();
                    items_3[5] = fileinfo.LastAccessTime.ToString();
                    items_3[6] = fileinfo.CreationTime.ToString();
                    items_3[7] = fileinfo.DirectoryName;
                    // Code "2" marks a similar-document row, and it is sent with progress 1, the
                    // same as the same-document rows.
                    items_3[8] = ""; items_3[9] = "2";
                    if (isTemp)
                    {
                        items_3[10] = "true";
                    }
                    else
                    {
                        items_3[10] = "false";
                    }
                    bw.ReportProgress(1, items_3);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 相近整理代码
        /// </summary>
        private void FolderTotalFileTranlike_NotExact()
        {
            try
            {
                // Lists every entry of Trans_List as a similar-document row with the flag "false",
                // without any comparison, and empties the list as it goes.
                TranlikeCount = 0;
                Hashtable ht1 = new Hashtable();
                string[] items_0 = new string[11];
                items_0[9] = "0"; items_0[0] = "正在处理相似文档"; bw.ReportProgress(0, items_0);
                for (int m = 0; m < Trans_List.Count; m++)
                {
                    // Every entry adds one to both counters, whether or not it resembles anything.
                    TranCount++;
                    TranlikeCount++;
                    string filename = Trans_List[m][0];
                    FileInfo fileinfo = new FileInfo(filename);
                    string[] items1 = new string[11];
                    items1[0] = fileinfo.Name; items1[1] = Convert.ToString(fileinfo.Length / 1024) + "KB";
                    items1[2] = fileinfo.Extension.Replace(".", "");
                    items1[3] = "未锁定";
                    items1[4] = fileinfo.LastWriteTime.ToString();
                    items1[5] = fileinfo.LastAccessTime.ToString();
                    items1[6] = fileinfo.CreationTime.ToString();
                    items1[7] = fileinfo.DirectoryName;
                    items1[8] = ""; items1[9] = "2"; items1[10] = "false";
                    bw.ReportProgress(1, items1);
                    // Removing entry m and stepping m back keeps the index at 0, so each turn
                    // takes the new first entry, and when the loop ends Trans_List is empty. A
                    // path that no longer exists makes fileinfo.Length throw, which ends the loop
                    // and leaves that entry and the rest in the list.
                    Trans_List.RemoveAt(m);
                    m--;
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// 判断是否选择了listViewItem项
        /// </summary>
        private void getListViewItemChecked()
        {
            // Copies the item's Checked state into the field, so later code can read
            // ListViewItem_Item_Checked instead of the item itself.
            ListViewItem_Item_Checked = ListViewItem_Item.Checked;
        }

        /// <summary>
        /// 整理重复的文档
        /// </summary>
        private void CZFileTran()
        {
            // Any exception ends the check without the summary message, and the rows already added
            // stay in the views.
            try
            {
                // The reference path is the trimmed text of txtCZ. A missing or empty file stops
                // the check with a warning before either result view is cleared.
                if (!File.Exists(txtCZ.Text.Trim()))
                {
                    MessageBox.Show("参照文档不存在,不能整理", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                FileInfo fileinfo = new FileInfo(txtCZ.Text.Trim());
                if (!(fileinfo.Length > 0))
                {

                    MessageBox.Show("参照文档没有内容", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string keyString = "";
                string keyString1 = "";
                string keyStringmd = "";
                string keyStringmd1 = "";

                // Two keys come from the reference file: an MD5 of the file for exact matches, and
                // its extracted text for similar matches.
                string filetext = SOLRIFENFunction.MD5File(txtCZ.Text.Trim());
                string filetexttemp = fileText(txtCZ.Text.Trim());
                // The first part is the first len / 10 * 7 characters, so 95 characters give 9 * 7
                // = 63. A text under 10 characters gives an empty part.
                string tranText1 = filetexttemp.Substring(0, filetexttemp.ToString().Length / 10 * 7);
                int firstLength = (filetexttemp.ToString().Length / 10) * 3;
                // This starts at 30% and drops the final character. For 95 characters it starts at
                // 27 and takes 67. Empty text, such as an Excel file gives, leaves it empty.
                string tranText2 = filetexttemp.Substring(firstLength, Math.Max(filetexttemp.ToString().Length - firstLength - 1, 0));

                // Both result views are cleared, so they show only the matches from this run.
                lvlikefile.Items.Clear();
                lvalikefile.Items.Clear();
                string[] u6 = new string[8];
                // Each row of lvImportfile carries its path in subitem 1. Rows whose file is
                // missing or empty, or whose extension differs when compared lowercased, are
                // skipped.
                for (int k = 0; k < lvImportfile.Items.Count; k++)
                {
                    if (!File.Exists(lvImportfile.Items[k].SubItems[1].Text))
                    {
                        continue;
                    }
                    FileInfo fileinfo1 = new FileInfo(lvImportfile.Items[k].SubItems[1].Text);
                    if (!(fileinfo1.Length > 0))
                    {
                        continue;
                    }
                    if (fileinfo.Extension.ToString().ToLower() != fileinfo1.Extension.ToString().ToLower())
                    {
                        continue;
                    }
                    keyString = SOLRIFENFunction.MD5File(lvImportfile.Items[k].SubItems[1].Text);
                    // An equal MD5 puts the row in lvalikefile and skips the text test, so a file
                    // never appears in both views.
                    if (filetext == keyString)
                    {
                        // The new row takes subitems 0 to 7 of the import row, through the u6
                        // array that is reused for every match.
                        u6[0] = lvImportfile.Items[k].SubItems[0].Text;
                        u6[1] = lvImportfile.Items[k].SubItems[1].Text;
                        u6[2] = lvImportfile.Items[k].SubItems[2].Text;
                        u6[3] = lvImportfile.Items[k].SubItems[3].Text;
                        u6[4] = lvImportfile.Items[k].SubItems[4].Text;
                        u6[5] = lvImportfile.Items[k].SubItems[5].Text;
                        u6[6] = lvImportfile.Items[k].SubItems[6].Text;
                        u6[7] = lvImportfile.Items[k].SubItems[7].Text;
                        ListViewItem build = new ListViewItem(u6);
                        lvalikefile.Items.Add(build);
                    }
                    else
                    {
                        keyString1 = fileText(lvImportfile.Items[k].SubItems[1].Text);
                        // A candidate without text, such as an Excel file, has nothing to compare.
                        if (keyString1.Length == 0)
                        {
                            continue;
                        }
                        // The candidate's parts use the same formulas as the reference. First
                        // parts can be equal only when both lengths give the same value divided by
                        // 10: 95 and 99 characters both give 63. Second parts also need equal
                        // total length, since 95 gives 67 and 99 gives 71.
                        keyStringmd = keyString1.Substring(0, keyString1.Length / 10 * 7);
                        firstLength = (keyString1.Length / 10) * 3;
                        keyStringmd1 = keyString1.Substring(keyString1.Length / 10 * 3, keyString1.Length - firstLength - 1);


                        // A match on either part is enough. Two texts under 10 characters both
                        // give an empty first part, so they match here.
                        if ((tranText1 == keyStringmd) || (tranText2 == keyStringmd1))
                        {
                            u6[0] = lvImportfile.Items[k].SubItems[0].Text;
                            u6[1] = lvImportfile.Items[k].SubItems[1].Text;
                            u6[2] = lvImportfile.Items[k].SubItems[2].Text;
                            u6[3] = lvImportfile.Items[k].SubItems[3].Text;
                            u6[4] = lvImportfile.Items[k].SubItems[4].Text;
                            u6[5] = lvImportfile.Items[k].SubItems[5].Text;
                            u6[6] = lvImportfile.Items[k].SubItems[6].Text;
                            u6[7] = lvImportfile.Items[k].SubItems[7].Text;
                            ListViewItem build = new ListViewItem(u6);
                            lvlikefile.Items.Add(build);
                        }
                    }


                }

                // The summary reports how many rows are now in each of the two views.
                MessageBox.Show("整理完成,共整理出,相同文档:" + lvalikefile.Items.Count.ToString() + "个,相似文档:" + lvlikefile.Items.Count.ToString() + "个", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);


            }
            catch
            {
            }
        }

        #endregion
    }
}
