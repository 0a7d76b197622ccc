using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace SOLRIFEN.Tests
{
    static class ProgramFolder
    {
        /// <summary>
        /// The program's code appends file names to AppDomain.BaseDirectory, which ends in a separator
        /// when the program runs; the test runner's domain gives it without one, so it is added here.
        /// </summary>
        [ModuleInitializer]
        internal static void EndBaseDirectoryWithSeparator()
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith("/"))
                setup.ApplicationBase += "/";
        }

        /// <summary>The program folder of the tests, ending in a separator (Mono may run the module initializer late).</summary>
        internal static string Base()
        {
            EndBaseDirectoryWithSeparator();
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
