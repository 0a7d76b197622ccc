using System;
using System.Reflection;

namespace SOLRIFEN.Tests
{
    static class ProgramFolder
    {
        /// <summary>
        /// The program folder of the tests. The program's code appends file names to
        /// AppDomain.BaseDirectory, which ends in a separator when the program runs; the test
        /// runner's domain gives it without one, so it is added here before anything runs there.
        /// </summary>
        internal static string Base()
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith("/"))
                setup.ApplicationBase += "/";
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
