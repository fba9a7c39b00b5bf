using System;

namespace dorrodor.KPI.Common
{
    class DateUtils
    {
        /// <summary>
        /// 当前时间
        /// </summary>
        public string CurrentTimeStr(string format)
        {
            // The invariant format info keeps the output the same on machines with any regional
            // settings.
            return System.DateTime.Now.ToString(format, System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// 返回时间戳
        /// </summary>
        public long GetTimeStamp(DateTime dt, bool bflag)
        {
            // dt is converted to UTC and measured from the UTC epoch, so a dt in local time
            // yields seconds since the Unix epoch.
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            TimeSpan toNow = dt.ToUniversalTime() - dtStart;
            long timeStamp = 0;
            // True returns whole seconds and false returns milliseconds, both rounded by
            // Convert.ToInt64.
            if (bflag)
                timeStamp = Convert.ToInt64(toNow.TotalSeconds);
            else
                timeStamp = Convert.ToInt64(toNow.TotalMilliseconds);
            return timeStamp;
        }

        /// <summary>
        /// 按格式转换为时间
        /// </summary>
        /// <param name="str">时间字符串</param>
        /// <param name="format">时间格式，如 "yyyy-MM-dd HH:mm:ss"，数据类型必须对应正确，月份MM大写，mm代表分钟</param>
        public DateTime StrToDateTime(string str,string format)
        {
            // The current culture applies, so month and day names in str must match the machine's
            // language settings.
            return System.DateTime.ParseExact(str, format, System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
