/*
 * Returns the current UTC time as whole seconds since the Unix epoch, independent of the local
 * time zone.
 */
using System;

namespace DordaVik.Common
{
    public static class TimeStamp
    {
        /// <summary>
        /// 10位时间戳（Unix 秒）
        /// </summary>
        public static long get10()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
