/*
 * Sorts the file paths in Trans_List into identical, different and similar groups, and hands one
 * 11-field row per file to bw.ReportProgress. fileTran runs the passes that Trantype selects, in
 * that order. The identical, different and text-based similar passes record the files they place
 * in the shared HTrans_List. fileTran then removes those paths from Trans_List, so a later pass
 * only sees what is left. Identical files are keyed by an MD5 content hash or by name, size and
 * write time. Similar files are keyed by leading or trailing blocks of extracted text. Grouped
 * rows are sorted by each group's first file, and a flag alternates from one group to the next.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Reflection;


using SOLRIFEN.Entity;
using SOLRIFEN.DBCommon;

using SOLRIFEN.FileSeach;
using EncodingType = SOLRIFEN.MainLogin.frm_MainSimplify.EncodingType;
using SOLRIFEN.FileDiff;

using SOLRIFEN.ZSTXManage;

using SOLRIFEN.Utility;
using SOLRIFEN.GeneralUtility;
using SOLRIFEN.Plan;
using SOLRIFEN.MailProject;

namespace SOLRIFEN.MainLogin
{
    public partial class frm_Main : Form
    {
        #region 相同相似文件功能
        /// <summary>
        /// Runs the passes that Trantype selects: 0 runs all three, 1 only identical, 3 only
        /// different and 2 only similar. The order matters because each pass removes its files from
        /// Trans_List before the next pass starts. With Trantype 0, whatever survives all three
        /// passes is finally reported as different. Any exception thrown inside a pass ends the
        /// whole run here and is shown in a warning box.
        /// </summary>
        private void fileTran()
        {
            try
            {
                tsslState.Text = "处理相同文件中";
                isNotItemChecked = true;
                bool isOk = SolrifenOpts.solrifen_fileTranClear(cnnInfo);

                string _fileType = SolrifenOpts.GetFileType(cnnInfo, "");

                string[] arrTmp;
                // A row with [9] = "0" carries only a message or a path in [0]. This first row
                // sends an empty [0] before any pass starts.
                string[] trans_ListRow = new string[11];
                trans_ListRow[9] = "0";
                trans_ListRow[0] = "" ;
                bw.ReportProgress(0,trans_ListRow);
                if (Trantype == 0 || Trantype == 1)//相同文件
                {
                    this.lvalikefile.Items.Clear();
                    FolderTotalFileTranAlike();
                    // For each [path, extension] pair the pass recorded, the first Trans_List row
                    // with the same path is removed. The break stops after one removal, so a path
                    // listed twice keeps its second copy. HTrans_List is then cleared so the next
                    // pass starts with an empty record.
                    foreach (string[] strTmp in HTrans_List)
                    {
                        arrTmp = strTmp;
                        for (int j = 0; j < Trans_List.Count; j++)
                        {
                            if (Trans_List[j][0] == arrTmp[0])
                            {
                                Trans_List.RemoveAt(j);
                                break;
                            }
                        }
                    }
                    HTrans_List.Clear();
                }
                if (Trantype == 0 || Trantype == 3)//不同文件
                {
                    this.lvnotlikefile.Items.Clear();
                    FolderTotalFileTranNotlike();
                    foreach (string[] strTmp in HTrans_List)
                    {
                        arrTmp = strTmp;
                        for (int j = 0; j < Trans_List.Count; j++)
                        {
                            if (Trans_List[j][0] == arrTmp[0])
                            {
                                Trans_List.RemoveAt(j);
                                break;
                            }
                        }
                    }
                    HTrans_List.Clear();
                }
                if (Trantype == 0 || Trantype == 2)//相似文件
                {
                    this.lvlikefile.Items.Clear();
                    // In a full run (Trantype 0) with GlobalParams.Fileliketxt off, the text
                    // comparison is skipped and every remaining file is listed as similar. That
                    // variant empties Trans_List itself and records nothing in HTrans_List. So the
                    // removal loop below does nothing, and the leftover listing after it finds no
                    // rows.
                    if ((Trantype == 0) && (!GlobalParams.Fileliketxt))
                    {
                        FolderTotalFileTranlike_NotExact();
                    }
                    else
                    {
                        FolderTotalFileTranlike();
                    }
                    foreach (string[] strTmp in HTrans_List)
                    {
                        arrTmp = strTmp;
                        for (int j = 0; j < Trans_List.Count; j++)
                        {
                            if (Trans_List[j][0] == arrTmp[0])
                            {
                                Trans_List.RemoveAt(j);
                                break;
                            }
                        }
                    }
                    HTrans_List.Clear();
                }
                // Only a full run reports leftovers. Files that no pass removed are listed as
                // different with code 3, and each one adds to TranNotlikeCount on top of the value
                // the different pass set.
                if (Trantype == 0)
                {
                    for (int j = 0; j < Trans_List.Count; j++)
                    {
                        TranNotlikeCount++;
                        FileInfo aFile = new FileInfo(Trans_List[j][0]);
                        trans_ListRow = new string[11];
                        trans_ListRow[0] = aFile.Name;
                        // Size is in whole kilobytes by integer division, e.g. 1500 bytes gives
                        // "1KB" and 500 bytes gives "0KB".
                        trans_ListRow[1] = System.Convert.ToString(aFile.Length / 1024) + "KB";
                        trans_ListRow[2] = aFile.Extension.Replace(".", "");
                        trans_ListRow[3] = "未锁定";
                        trans_ListRow[4] = aFile.LastWriteTime.ToString();
                        trans_ListRow[5] = aFile.LastAccessTime.ToString();
                        trans_ListRow[6] = aFile.CreationTime.ToString();
                        // Removing a backslash plus the file name from the full path leaves the
                        // folder, e.g. C:\docs\a.txt gives C:\docs.
                        trans_ListRow[7] = aFile.FullName.Replace("\\" + aFile.Name, "");
                        trans_ListRow[8] = "";
                        trans_ListRow[9] = "3";
                        bw.ReportProgress(3, trans_ListRow);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
           
        }

        /// <summary>
        /// 搜索文件 相同的文件夹
        /// </summary>
        public void FolderTotalFileTranAlike()
        {
            // Finds identical files in Trans_List. Each file gets a key, and the first file with
            // that key is stored in a Hashtable. A later file whose Add throws on the same key
            // joins the first file's group. Grouped files go to HTrans_List for fileTran to
            // remove. They also go to sHTrans_List as onename/twoname pairs for the sorted listing
            // at the end. TranAlikeCount restarts at zero, while TranCount keeps adding across
            // passes.
            bool liked = false;
            int lik = 0;
            int i = 0;
            TranAlikeCount = 0;
            Hashtable hashBefore = new Hashtable();
            Hashtable hashBefore2 = new Hashtable();
            Hashtable hashOne = new Hashtable();
            Hashtable hashOne2 = new Hashtable();
            List<String> trans_List = new List<String>();
            List<FileTwoName> sHTrans_List = new List<FileTwoName>();
            bool filename = true, filesize = true, filedate = true;
            bool filetext = false;

            string[] trans_ListRow = new string[11];
            trans_ListRow[9] = "0";
            trans_ListRow[0] = "正在处理相同文件";
            bw.ReportProgress(0,trans_ListRow);

            // Each option is on only when its config value is exactly "true". A missing or
            // different value turns it off, so the initial values above are always overwritten.
            if (GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileAlikeName") == "true")
            {
                filename = true;
            }
            else
            {
                filename = false;
            }

            if (GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileAlikeSize") == "true")
            {
                filesize = true;
            }
            else
            {
                filesize = false;
            }

            if (GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileAlikeDate") == "true")
            {
                filedate = true;
            }
            else
            {
                filedate = false;
            }

            // FileAlikeText switches from metadata keys to a content hash. When it is on, the
            // name, size and date options are not used at all.
            if (GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileAlikeText") == "true")
            {
                filetext = true;
            }
            else
            {
                filetext = false;
            }

            i = 0;
            GC.Collect();
            for (int fi = 0; fi < Trans_List.Count; fi++)
            {
                liked = false;
                FileStream file = null;
                string aFile = Trans_List[fi][0];
                // Each row is announced with code 4 before it is checked. A row whose path no
                // longer exists is skipped and gets no key.
                trans_ListRow = new string[11];
                trans_ListRow[0] = aFile;
                trans_ListRow[9] = "4";
                bw.ReportProgress(4,trans_ListRow);

                if (!File.Exists(aFile)) { continue; }
                string reomovetext = "";
                FileInfo afileIn = new FileInfo(aFile);
                if (filetext)
                {
                    try
                    {
                        // The key is the MD5 of the whole file content, as 32 upper-case hex
                        // digits with BitConverter's dashes removed. Files with equal content
                        // share a key whatever their names or dates.
                        file = File.Open(aFile, FileMode.Open, FileAccess.Read);
                        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] result = md5.ComputeHash(file);
                        reomovetext = BitConverter.ToString(result);//加密
                        reomovetext = reomovetext.Replace("-", "");
                        file.Close();
                    }
                    catch
                    {
                        // A file that cannot be opened or hashed is skipped, and the pass goes on
                        // with the next file.
                        if (file != null)
                        {
                            file.Close();
                        }
                        continue;
                    }

                    try
                    {
                        // Hashtable.Add throws on an existing key, and that is how a duplicate is
                        // detected. The catch below runs when an earlier file had the same hash.
                        hashBefore.Add(reomovetext, aFile);
                        trans_ListRow = new string[11];
                        trans_ListRow[9] = "0";
                        trans_ListRow[0] = aFile;
                        bw.ReportProgress(0,trans_ListRow);
                    }
                    catch
                    {
                        liked = true;

                        // aFileBefore is the first file seen with this hash. hashOne2 remembers
                        // files already listed. On a group's first duplicate, its Add succeeds and
                        // the first file is listed as the group head, with onename and twoname
                        // both set to itself. On later duplicates the Add throws, so the head is
                        // not added again.
                        string aFileBefore = hashBefore[reomovetext].ToString();
                        try
                        {
                            hashOne2.Add(aFileBefore, aFileBefore);
                            FileTwoName fileA = new FileTwoName();
                            fileA.onename = aFileBefore;
                            fileA.twoname = aFileBefore;
                            sHTrans_List.Add(fileA);
                            string[] _FromToA = new string[2];
                            _FromToA[0] = aFileBefore;
                            _FromToA[1] = afileIn.Extension.Replace(".", "");
                            HTrans_List.Add(_FromToA);
                            TranCount++;
                            TranAlikeCount++;
                            trans_ListRow = new string[11];
                            trans_ListRow[9] = "0";
                            trans_ListRow[0] = aFileBefore;
                            bw.ReportProgress(0,trans_ListRow);
                        }
                        catch
                        {
                        }
                        // The current file is counted and listed with onename set to the group
                        // head, so the sort places it in that group. For three equal files A, B
                        // and C: B adds head A and the pair A/B, and C adds only A/C.
                        // TranAlikeCount therefore rises by 3.
                        TranCount++;
                        TranAlikeCount++;

                        trans_ListRow = new string[11];
                        trans_ListRow[9] = "0";
                        trans_ListRow[0] = aFile;
                        bw.ReportProgress(0,trans_ListRow);
                        hashOne2.Add(aFile, aFile);
                        FileTwoName fileNA = new FileTwoName();
                        fileNA.onename = aFileBefore;
                        fileNA.twoname = afileIn.FullName;
                        sHTrans_List.Add(fileNA);
                        string[] _FromToNA = new string[2];
                        _FromToNA[0] = afileIn.FullName;
                        _FromToNA[1] = afileIn.Extension.Replace(".", "");
                        HTrans_List.Add(_FromToNA);
                        lik++;
                    }
                }
                else
                {
                    // The metadata key joins the enabled parts with no separator. With name and
                    // size only, a 1200-byte a.txt gives "a.txt1200". With all three options off,
                    // the key is empty for every file, so every later file joins the first one.
                    reomovetext = "";
                    if (filename == true)
                    {
                        reomovetext = reomovetext + afileIn.Name;
                    }
                    if (filesize == true)
                    {
                        reomovetext = reomovetext + afileIn.Length;
                    }
                    if (filedate == true)
                    {
                        // Date parts are appended as plain numbers without padding, from year down
                        // to second.
                        reomovetext = reomovetext + afileIn.LastWriteTime.Year + afileIn.LastWriteTime.Month + afileIn.LastWriteTime.Day + afileIn.LastWriteTime.Hour + afileIn.LastWriteTime.Minute + afileIn.LastWriteTime.Second;
                    }
                    try
                    {
                        hashOne.Add(reomovetext, afileIn.FullName);
                    }
                    catch
                    {
                        // Same grouping as the hash branch, with hashOne as the key table. The
                        // first try adds the head only while it is not yet in hashOne2. The second
                        // try then adds the current file's pair.
                        liked = true;
                        string aFileBefore = hashOne[reomovetext].ToString();
                        try
                        {
                            hashOne2.Add(aFileBefore, aFileBefore);
                            FileTwoName fileA = new FileTwoName();
                            fileA.onename = aFileBefore;
                            fileA.twoname = aFileBefore;
                            sHTrans_List.Add(fileA);
                            string[] _FromToA = new string[2];
                            _FromToA[0] = aFileBefore;
                            _FromToA[1] = afileIn.Extension.Replace(".", "");
                            HTrans_List.Add(_FromToA);
                            TranCount++;
                            TranAlikeCount++;

                            trans_ListRow = new string[11];
                            trans_ListRow[9] = "0";
                            trans_ListRow[0] = aFileBefore;
                            bw.ReportProgress(0,trans_ListRow);

                            hashOne2.Add(aFile, aFile);
                        }
                        catch
                        {
                        }
                        try
                        {
                            // Assigning through the indexer does not throw. So the pair, the
                            // counts and the row for the current file are added before the final
                            // Add, and the empty catch ignores that Add's outcome.
                            hashOne2[afileIn.FullName] = afileIn.FullName;
                            FileTwoName fileB = new FileTwoName();
                            fileB.onename = hashOne[reomovetext].ToString();
                            fileB.twoname = afileIn.FullName;
                            sHTrans_List.Add(fileB);
                            string[] _FromToB = new string[2];
                            _FromToB[0] = afileIn.FullName;
                            _FromToB[1] = afileIn.Extension.Replace(".", "");
                            HTrans_List.Add(_FromToB);
                            TranCount++;
                            TranAlikeCount++;

                            trans_ListRow = new string[11];
                            trans_ListRow[9] = "0";
                            trans_ListRow[0] = aFile;
                            bw.ReportProgress(0,trans_ListRow);
                            hashOne2.Add(aFile, aFile);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            string seedFileName = "";
            bool trans_Color = false;
            // Sorting by onename brings each head and its members together, since all of them
            // carry the head's path. List.Sort is not stable, so within a group the head row is
            // not guaranteed to come first.
            sHTrans_List.Sort(delegate(FileTwoName l, FileTwoName h)
            {
                return l.onename.CompareTo(h.onename);
            });
            // trans_Color flips each time onename changes, so neighbouring groups get opposite
            // values in [10]. For example, onenames A, A, B, C give false, false, true, false.
            foreach (FileTwoName onelist in sHTrans_List)
            {
                FileTwoName itemOne = onelist;
                
                if (seedFileName == "")
                {
                    seedFileName = itemOne.onename;
                }
                else
                {
                    if (seedFileName != itemOne.onename)
                    {
                        seedFileName = itemOne.onename;
                        trans_Color = !trans_Color;
                    }
                }
               
                FileInfo afileIn = new FileInfo(itemOne.twoname);

                trans_ListRow = new string[11];
                trans_ListRow[0] = afileIn.Name;
                trans_ListRow[1] = System.Convert.ToString(afileIn.Length / 1024) + "KB";
                trans_ListRow[2] = afileIn.Extension.Replace(".", "");
                trans_ListRow[3] = "未锁定";
                trans_ListRow[4] = afileIn.LastWriteTime.ToString();
                trans_ListRow[5] = afileIn.LastAccessTime.ToString();
                trans_ListRow[6] = afileIn.CreationTime.ToString();
                trans_ListRow[7] = afileIn.FullName.Replace("\\" + afileIn.Name, "");
                trans_ListRow[8] = "";
                // Code 1 marks an identical-file row.
                trans_ListRow[9] = "1";
                if ( trans_Color )
                    trans_ListRow[10] = "true";
                else
                    trans_ListRow[10] = "false";
                bw.ReportProgress(1,trans_ListRow);
            
            }
        }

        /// <summary>
        /// 搜索文件 不相同的文件夹
        /// </summary>
        private void FolderTotalFileTranNotlike()
        {
            // Keeps files that have no near copy. A partner needs the same extension, a
            // lower-cased stem that contains this file's stem or is contained in it, and a size
            // within the configured percentage. Kept files go to HTrans_List, so fileTran removes
            // them. Files that found a partner stay in Trans_List for the similar pass.
            bool liked = false;
            int lik = 0;
            int i = 0;
            TranNotlikeCount = 0;
            List<string> trans_List = new List<string>();
            List<FileTwoName> sHTrans_List = new List<FileTwoName>();
            Hashtable hashTranNotlike = new Hashtable();
            HTrans_List.Clear();

            string[] trans_ListRow = new string[11];
            trans_ListRow[9] = "0";
            trans_ListRow[0] = "正在处理不同文件";
            bw.ReportProgress(0,trans_ListRow);

            // FileSizeValue is a percentage, and an empty value means 5. A non-numeric value makes
            // decimal.Parse throw, which ends the run in fileTran's catch.
            string notlikeminvalue = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileSizeValue");
            if (notlikeminvalue == "")
            {
                notlikeminvalue = "5";
            }
            decimal notlikevalue = decimal.Parse(notlikeminvalue);

            i = 0;
            for (int fi = 0; fi < Trans_List.Count; fi++)
            {
                string aFile = Trans_List[fi][0]; ;
                trans_ListRow = new string[11];
                trans_ListRow[0] = aFile;
                trans_ListRow[9] = "6";
                bw.ReportProgress(6,trans_ListRow);

                //判断文件是否存在
                if (!File.Exists(aFile)) { continue; }
                try
                {
                    // A path already in hashTranNotlike is skipped. Either it appeared earlier in
                    // the list, or an earlier file marked it as its partner. Marking stores the
                    // partner's FullName, so the skip works when Trans_List holds that same path
                    // string.
                    hashTranNotlike.Add(aFile, aFile);
                }
                catch
                {
                    continue;
                }
                FileStream file = null;
                FileInfo afileIn = new FileInfo(aFile);
                i++;
                //文件比较
                liked = false;

                // Every other row is compared. A match found here puts the partner into
                // hashTranNotlike, so the partner is skipped on its own turn.
                for (int _fi = 0; _fi < Trans_List.Count; _fi++)
                {
                    if (_fi == fi)
                        continue;
                    FileInfo afileIn2 = new FileInfo(Trans_List[_fi][0]);
                    // Names are lower-cased before the extension text is removed. The check below
                    // compares the two Extension strings exactly, letter case included.
                    string tmpA = afileIn.Name.ToLower().Replace(afileIn.Extension, "");
                    string tmpB = afileIn2.Name.ToLower().Replace(afileIn2.Extension, "");
                    if (afileIn.Extension == afileIn2.Extension)
                    {
                        // Containment in either direction counts, e.g. "report" and "report_copy".
                        if (tmpA.IndexOf(tmpB) >= 0 || tmpB.IndexOf(tmpA) >= 0)
                        {
                            if (afileIn.Length > 0)
                            {
                                // The difference is measured relative to this file's size. For
                                // example, 1000 and 1040 bytes give 4, which passes the default of
                                // 5. A zero-length file skips this test and never finds a partner.
                                // Because of the break, only the first partner found is marked.
                                if (Math.Abs((decimal)(afileIn.Length - afileIn2.Length) / afileIn.Length) * 100 <= notlikevalue)
                                {
                                    try
                                    {
                                        hashTranNotlike.Add(afileIn2.FullName, afileIn2.FullName);
                                    }
                                    catch
                                    {
                                    }
                                    liked = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // A file without a partner, or of zero length, is kept as different. Its
                // HTrans_List entry copies both fields of its Trans_List row, whereas the other
                // passes store the extension as the second field.
                if ((liked == false) || afileIn.Length == 0)//大小不符合
                {
                    lik++;
                    trans_List.Add(afileIn.FullName);
                    string[] _FromTo = new string[2];
                    _FromTo[0] = Trans_List[fi][0];
                    _FromTo[1] = Trans_List[fi][1];
                    HTrans_List.Add(_FromTo);
                    TranCount++;
                    TranNotlikeCount++;

                    trans_ListRow = new string[11];
                    trans_ListRow[9] = "0";
                    trans_ListRow[0] = afileIn.FullName;
                    bw.ReportProgress(0,trans_ListRow);
                }
            }

            // Kept files are listed only after the scan ends, in list order, each with code 3.
            foreach (string onelist in trans_List)
            {
                FileInfo afileIn = new FileInfo(onelist);
                trans_ListRow = new string[11];
                trans_ListRow[0] = afileIn.Name;
                trans_ListRow[1] = System.Convert.ToString(afileIn.Length / 1024) + "KB";
                trans_ListRow[2] = afileIn.Extension.Replace(".", "");
                trans_ListRow[3] = "未锁定";
                trans_ListRow[4] = afileIn.LastWriteTime.ToString();
                trans_ListRow[5] = afileIn.LastAccessTime.ToString();
                trans_ListRow[6] = afileIn.CreationTime.ToString();
                trans_ListRow[7] = afileIn.FullName.Replace("\\" + afileIn.Name, "");
                trans_ListRow[8] = "";
                trans_ListRow[9] = "3";
                bw.ReportProgress(3,trans_ListRow);
            }

        }

        /// <summary>
        /// 搜索文件 相似的文件夹
        /// </summary>
        private void FolderTotalFileTranlike()
        {
            // Finds similar files by their text. Each supported file's text is split at the
            // configured percentage into a leading block and a trailing block. A file whose
            // leading block equals an earlier leading block, or whose trailing block equals an
            // earlier trailing block, joins that earlier file's group. Word and PowerPoint are
            // started once for the whole pass and shut down in finally.
            int lik = 0;
            int i = 0;
            TranlikeCount = 0;
            Hashtable hashTranlike = new Hashtable();
            Hashtable hashTranlike1 = new Hashtable();
            Hashtable hashTranlike2 = new Hashtable();

            List<FileTwoName> sHTrans_List = new List<FileTwoName>();

            decimal mlikepercent = 75;
            string[] trans_ListRow = new string[11];
            trans_ListRow[9] = "0";
            trans_ListRow[0] = "正在处理相似文件";
            bw.ReportProgress(0,trans_ListRow);

            // FileTextValue sets where the split falls, as a percentage of the text length. An
            // empty value means 75.
            string mlikepercentstr = GeneralFunction.GetConfigXmlValue("SOLRIFEN_Info.XML", "fileTran", "FileTextValue");
            if (mlikepercentstr == "")
            {
                mlikepercentstr = "75";
            }
            mlikepercent = decimal.Parse(mlikepercentstr);

            Microsoft.Office.Interop.Word.ApplicationClass wordApp = new Microsoft.Office.Interop.Word.ApplicationClass();
            Microsoft.Office.Interop.Word.Document doc = null;

            Microsoft.Office.Interop.PowerPoint.Application pptApp = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
            object Nonevalue = System.Reflection.Missing.Value;
            object Missing = true;//只读打开
            object ConfirmConversions = "123";//文档密码参数

            int x = 0;
            try
            {
            for (int fi = 0; fi < Trans_List.Count; fi++)
            {
                bool liked = false;
                FileStream file = null;
                string aFile = Trans_List[fi][0]; ;
                trans_ListRow = new string[11];
                trans_ListRow[0] = aFile;
                trans_ListRow[9] = "5";
                bw.ReportProgress(5,trans_ListRow);

                //判断文件是否存在
                if (!File.Exists(aFile)) { continue; }
                string reomovetext = "";
                FileInfo afileIn = new FileInfo(aFile);
                x++;
                // str1 is the text after the last dot. For a name without a dot, LastIndexOf gives
                // -1 and the whole name is used. Only the six listed types, in any letter case,
                // reach the text comparison. Other files are not grouped here and stay in
                // Trans_List.
                string str1 = afileIn.Name.Substring(afileIn.Name.LastIndexOf(".") + 1, afileIn.Name.Length - afileIn.Name.LastIndexOf(".") - 1);
                string str2 = str1.ToLower();
                if (str2 == "doc" || str2 == "docx" || str2 == "txt" || str2 == "rtf" || str2 == "ppt" || str2 == "pptx")
                {
                    string likeone = "";
                    string liketwo = "";
                    string liketext = "";
                    char[] MyChar = { ' ', '-', '\'', '"', '\\' };//定义一个数组，用来去除特殊字符
                    // fileText supplies the starting text. The switch below replaces it, with Word
                    // or PowerPoint text or with a direct read for other files.
                    liketext =fileText(afileIn.FullName);
                    object oDocument = afileIn.FullName;

                    if (System.IO.File.Exists(afileIn.FullName))
                    {
                        // The switch compares Extension with its original letter case. A ".DOC"
                        // file therefore passes the filter above, but the default branch reads it
                        // as plain text.
                        switch (afileIn.Extension)
                        {
                            case ".doc":
                            case ".docx":
                            case ".dot":
                                try
                                {
                                    doc = null;
                                    // Missing is passed in the ReadOnly position of
                                    // Documents.Open, so the document opens read-only.
                                    // ConfirmConversions fills all four password positions.
                                    doc = wordApp.Documents.Open(ref oDocument, ref Nonevalue, ref Missing, ref Nonevalue, ref ConfirmConversions, ref ConfirmConversions, ref Nonevalue, ref ConfirmConversions, ref ConfirmConversions, ref Nonevalue, ref Nonevalue, ref Nonevalue, ref Nonevalue, ref Nonevalue, ref Nonevalue, ref Nonevalue);//打开word文件 // 用来判断能否打开该文件
                                    liketext = doc.Content.Text;//读取word文本信息
                                    doc.Close(ref Nonevalue, ref Nonevalue, ref Nonevalue);
                                }
                                catch
                                {
                                    // On any failure, the document is closed if it had opened, and
                                    // the text becomes empty. An empty text yields no blocks, so
                                    // the file takes no part in matching.
                                    if (doc != null)
                                    {
                                        doc.Close(ref Nonevalue, ref Nonevalue, ref Nonevalue);
                                    }
                                    liketext = "";
                                }
                                
                                break;
                            case ".xls":
                            case ".xlsx":
                                break;
                            
                            case ".ppt":
                            case ".pptx":
                                // Opens the presentation read-only and without a window. The text
                                // of every shape whose text frame has text is joined in slide and
                                // shape order, and each piece is followed by the separator string
                                // appended below. The presentation is closed and its COM reference
                                // released before the next file.
                                Microsoft.Office.Interop.PowerPoint.Presentation prstOpen = pptApp.Presentations.Open(afileIn.FullName, Microsoft.Office.Core.MsoTriState.msoCTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                                string prstText = "";
                                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in prstOpen.Slides)
                                {
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                                    {
                                        if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                            {
                                                prstText = prstText + shape.TextFrame.TextRange.Text.ToString();
                                                prstText = prstText + "/n";
                                            }
                                        }
                                    }
                                }
                                prstOpen.Close();
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(prstOpen);
                                prstOpen = null;
                                liketext = prstText;
                                break;
                            default:
                                // Plain files are read with the encoding that EncodingType.GetType
                                // picks for the path.
                                liketext = File.ReadAllText(afileIn.FullName, EncodingType.GetType(afileIn.FullName));//读取非word和PPT非TXT文本信息
                                break;

                        }
                    }
                    // Normalising before the split: single quotes become ‘ and the two-character
                    // sequence backslash-n is removed. Spaces, hyphens, quotes and backslashes are
                    // trimmed from both ends.
                    liketext = liketext.Replace("'", "‘");
                    liketext = liketext.Replace("\\n", "");
                    liketext = liketext.Trim(MyChar);

                    if (liketext != "")//去除特殊字符之后的长度
                    {
                        // The split point is the integer share of the length. For example, 200
                        // characters at 75 gives 150, so likeone holds characters 0–149 and
                        // liketwo the last 50. At 100, liketwo is empty. For very short text
                        // likeone can be empty, as 1 character at 75 gives 0.
                        int likelength = liketext.Length * int.Parse(mlikepercent.ToString()) / 100;
                        likeone = liketext.Substring(0, likelength);
                        liketwo = liketext.Substring(likelength, liketext.Length - likelength);
                    }

                    if (likeone != "")
                    {
                        try
                        {
                            // Leading blocks must match exactly. On a match the earlier file
                            // becomes the group head, and hashTranlike2 keeps that head from being
                            // added twice.
                            hashTranlike.Add(likeone, afileIn.FullName);
                        }
                        catch
                        {
                            string aFileBefore = hashTranlike[likeone].ToString();
                            try
                            {
                                hashTranlike2.Add(aFileBefore, aFileBefore);
                                FileTwoName fileA = new FileTwoName();
                                fileA.onename = aFileBefore;
                                fileA.twoname = aFileBefore;
                                sHTrans_List.Add(fileA);
                                string[] _FromToA = new string[2];
                                _FromToA[0] = aFileBefore;
                                _FromToA[1] = afileIn.Extension.Replace(".", "");
                                HTrans_List.Add(_FromToA);

                                TranCount++;
                                TranlikeCount++;

                                trans_ListRow = new string[11];
                                trans_ListRow[9] = "0";
                                trans_ListRow[0] = aFileBefore;
                                bw.ReportProgress(0,trans_ListRow);
                            }
                            catch
                            {
                            }
                            try
                            {
                                FileTwoName fileNA = new FileTwoName();
                                fileNA.onename = hashTranlike[likeone].ToString();
                                fileNA.twoname = afileIn.FullName;
                                sHTrans_List.Add(fileNA);
                                string[] _FromToNA = new string[2];
                                _FromToNA[0] = afileIn.FullName;
                                _FromToNA[1] = afileIn.Extension.Replace(".", "");
                                HTrans_List.Add(_FromToNA);

                                TranCount++;
                                TranlikeCount++;

                                trans_ListRow = new string[11];
                                trans_ListRow[9] = "0";
                                trans_ListRow[0] = afileIn.FullName;
                                bw.ReportProgress(0,trans_ListRow);
                            }
                            catch
                            {
                            }
                            // After a leading-block match, this file's trailing block is never
                            // stored. A later file can therefore match it only through the leading
                            // block.
                            continue;
                        }
                    }
                    // Trailing blocks are checked only when the leading block was empty or new. A
                    // match groups the file under the earlier file that first stored this trailing
                    // block.
                    if (liketwo != "")
                    {
                        try
                        {
                            hashTranlike1.Add(liketwo, afileIn.FullName);
                        }
                        catch
                        {
                            string aFileBefore = hashTranlike1[liketwo].ToString();
                            //判断第二个块是否已存在，存在的话跳出循环，进入外循环
                            try
                            {
                                FileTwoName fileA = new FileTwoName();
                                fileA.onename = aFileBefore;
                                fileA.twoname = aFileBefore;
                                sHTrans_List.Add(fileA);
                                string[] _FromToA = new string[2];
                                _FromToA[0] = aFileBefore;
                                _FromToA[1] = afileIn.Extension.Replace(".", "");
                                HTrans_List.Add(_FromToA);
                                TranCount++;
                                TranlikeCount++;

                                trans_ListRow = new string[11];
                                trans_ListRow[9] = "0";
                                trans_ListRow[0] = aFileBefore;
                                bw.ReportProgress(0,trans_ListRow);
                            }
                            catch
                            {
                            }
                            try
                            {
                                FileTwoName fileNA = new FileTwoName();
                                fileNA.onename = hashTranlike1[liketwo].ToString();
                                fileNA.twoname = afileIn.FullName;
                                sHTrans_List.Add(fileNA);
                                string[] _FromToNA = new string[2];
                                _FromToNA[0] = afileIn.FullName;
                                _FromToNA[1] = afileIn.Extension.Replace(".", "");
                                HTrans_List.Add(_FromToNA);
                                TranCount++;
                                TranlikeCount++;

                                trans_ListRow = new string[11];
                                trans_ListRow[9] = "0";
                                trans_ListRow[0] = afileIn.FullName;
                                bw.ReportProgress(0,trans_ListRow);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            }
            finally
            {
                // Runs whether or not the scan threw. Word and PowerPoint are quit, and the
                // PowerPoint COM object is released.
                wordApp.Quit(ref Nonevalue,ref Nonevalue,ref Nonevalue);
                wordApp = null;
                pptApp.Quit();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pptApp);
                pptApp = null;
            }
            string seedFileName = "";
            bool trans_Color = false;
            // Same grouping sort and alternating flag as the identical-file listing.
            sHTrans_List.Sort(delegate(FileTwoName l, FileTwoName h)
            {
                return l.onename.CompareTo(h.onename);
            });
            foreach (FileTwoName onelist in sHTrans_List)
            {
                FileTwoName itemOne = onelist as FileTwoName;
       
                if (seedFileName == "")
                {
                    seedFileName = itemOne.onename;
                }
                else
                {
                    if (seedFileName != itemOne.onename)
                    {
                        seedFileName = itemOne.onename;
                        trans_Color = !trans_Color;
                    }
                }
                
                FileInfo afileIn = new FileInfo(itemOne.twoname);

                trans_ListRow = new string[11];
                trans_ListRow[0] = afileIn.Name;
                trans_ListRow[1] = System.Convert.ToString(afileIn.Length / 1024) + "KB";
                trans_ListRow[2] = afileIn.Extension.Replace(".", "");
                trans_ListRow[3] = "未锁定";
                trans_ListRow[4] = afileIn.LastWriteTime.ToString();
                trans_ListRow[5] = afileIn.LastAccessTime.ToString();
                trans_ListRow[6] = afileIn.CreationTime.ToString();
                trans_ListRow[7] = afileIn.FullName.Replace("\\" + afileIn.Name, "");
                trans_ListRow[8] = "";
                // [9] is 2 for a similar-file row, while the first ReportProgress argument stays
                // 1.
                trans_ListRow[9] = "2";
                if (trans_Color)
                    trans_ListRow[10] = "true";
                else
                    trans_ListRow[10] = "false";
                bw.ReportProgress(1,trans_ListRow);
            }

        }

        /// <summary>
        /// Lists every row still in Trans_List as a similar file, with code 2 and flag "false",
        /// counting each one in TranCount and TranlikeCount before removing it. RemoveAt(fi)
        /// followed by fi-- keeps the index at 0. The loop therefore takes the first row each time
        /// and ends with Trans_List empty. Nothing is added to HTrans_List.
        /// </summary>
        private void FolderTotalFileTranlike_NotExact()
        {
            TranlikeCount = 0;
            Hashtable hashTranlike = new Hashtable();

            string[] trans_ListRow = new string[11];
            trans_ListRow[9] = "0";
            trans_ListRow[0] = "正在处理相似文件";
            bw.ReportProgress(0,trans_ListRow);

            for (int fi = 0; fi < Trans_List.Count; fi++)
            {
                string aFile = Trans_List[fi][0]; ;

                TranCount++;
                TranlikeCount++;

                FileInfo afileIn = new FileInfo(aFile);

                trans_ListRow = new string[11];
                trans_ListRow[0] = afileIn.Name;
                trans_ListRow[1] = System.Convert.ToString(afileIn.Length / 1024) + "KB";
                trans_ListRow[2] = afileIn.Extension.Replace(".", "");
                trans_ListRow[3] = "未锁定";
                trans_ListRow[4] = afileIn.LastWriteTime.ToString();
                trans_ListRow[5] = afileIn.LastAccessTime.ToString();
                trans_ListRow[6] = afileIn.CreationTime.ToString();
                trans_ListRow[7] = afileIn.FullName.Replace("\\" + afileIn.Name, "");
                trans_ListRow[8] = "";
                trans_ListRow[9] = "2";
                trans_ListRow[10] = "false";
                bw.ReportProgress(1,trans_ListRow);

                Trans_List.RemoveAt(fi);
                fi--;
            }
        }

        /// <summary>
        /// Copies the checked state of ListViewItem_Item into the ListViewItem_Item_Checked field,
        /// and does nothing else.
        /// </summary>
        private void getListViewItemChecked()
        {
            ListViewItem_Item_Checked = ListViewItem_Item.Checked;
        }
        #endregion
    }
}
