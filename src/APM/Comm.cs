/*
 * APM log severity levels, implicitly numbered from 0 for LOG_DEBUG up to 4 for LOG_FATAL.
 */
using System.Net.Http;
using System.Transactions;

namespace elnevik.src.APM
{
    public enum APMLogLevel
    {
        LOG_DEBUG,
        LOG_INFO,
        LOG_WARN,
        LOG_ERROR,
        LOG_FATAL
    }
}
