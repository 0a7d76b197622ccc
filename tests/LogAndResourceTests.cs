/*
 * Checks the line that WriteLog puts in SOLRIFEN.log, including how its fields are padded or cut
 * by byte width, and how SourcesWarehouse finds images by key, by prefix and by source type.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SOLRIFEN.Common.Resources;
using SOLRIFEN.Log;
using Xunit;

namespace SOLRIFEN.Tests
{
    public class LogAndResourceTests
    {
        /// <summary>
        /// Shutting the repository down makes log4net flush and release the log file before it is
        /// read. The repository is then configured again from log4net.config, so later logging
        /// still works.
        /// </summary>
        static string LastLogLine(string marker)
        {
            log4net.LogManager.GetRepository(typeof(WriteLog).Assembly).Shutdown();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SOLRIFEN.log");
            string line = File.ReadAllLines(file).Last(l => l.Contains(marker));
            log4net.Config.XmlConfigurator.Configure(log4net.LogManager.GetRepository(typeof(WriteLog).Assembly),
                new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));
            return line;
        }

        [Fact]
        public void WriteLogPadsShortNamesAndCutsLongOnesByByteWidth()
        {
            string marker = Guid.NewGuid().ToString("N");
            // 张三ab is 6 GB2312 bytes: padded to 12; the 50-byte subsystem is cut to 30 bytes (15 characters).
            WriteLog.Write("张三ab", "张三李四王五赵六钱七孙八周九吴十郑一王二冯三陈", "导入", marker, MessageLevel.General);
            string line = LastLogLine(marker);
            // 导入 takes 4 GB2312 bytes, so 26 spaces fill it out to the 30-byte field.
            Assert.Contains("[张三ab      ]-[张三李四王五赵六钱七孙八周九吴]-[导入" + new string(' ', 26) + "]-[" + marker + "]", line);
            Assert.Contains("INFO", line);
        }

        [Fact]
        public void FourArgumentWriteLogsAtInfoAndUnknownLevelIsDropped()
        {
            string marker = Guid.NewGuid().ToString("N");
            WriteLog.Write("admin", "删除文档", "文档管理", marker);
            // The marker is also contained in marker+"x", so if level 99 were logged, Last would
            // return that line and EndsWith would fail.
            WriteLog.Write("admin", "删除文档", "文档管理", marker + "x", (MessageLevel)99);
            string line = LastLogLine(marker);
            Assert.EndsWith("[" + marker + "]", line);
            Assert.Contains("INFO", line);
        }

        [Fact]
        public void SourcesWarehouseFindsImagesByKeyAndPrefix()
        {
            Assert.NotNull(SourcesWarehouse.GetPictureSources("SOLRIFEN_Common_Excel"));
            Assert.Null(SourcesWarehouse.GetPictureSources("NoSuchKey"));
            var all = SourcesWarehouse.GetPictureSourcesSet("SOLRIFEN_");
            // The expected names come through reflection from the non-public static properties of
            // ImageResource, so every resource with the prefix must be in the set.
            var names = typeof(SourcesWarehouse).Assembly.GetType("SOLRIFEN.Common.Resources.ImageResource")
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.Name.StartsWith("SOLRIFEN_")).Select(p => p.Name).ToList();
            Assert.Equal(names.Count, all.Count);
            Assert.All(names, n => Assert.NotNull(all[n]));
            Assert.NotNull(SourcesWarehouse.GetPictureSources("BSF_Main_BackGround", SourceType.MultiLanguage));
        }
    }
}
