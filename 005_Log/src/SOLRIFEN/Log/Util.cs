/*
 * Exposes one shared NLog logger, named after this class, for static use.
 */
using NLog;

namespace Solrifen.Log
{
    public static class Util
    {
        public static Logger log = LogManager.GetCurrentClassLogger();
    }
}
