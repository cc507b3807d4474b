// 替身：Guodao 工具库的扩展方法（stand-in for the maker's own utility library; called members only）
using System;
using System.Collections.Generic;
using System.Linq;

namespace Guodao
{
    public static class Extensions
    {
        /// <summary>
        /// null 或空白文本为空；数字 0 不算空
        /// </summary>
        public static bool IsEmpty(this object o)
        {
            return o == null || o.ToString().Trim() == "";
        }

        public static bool IsNotEmpty(this object o)
        {
            return !o.IsEmpty();
        }

        public static IEnumerable<T> Filter<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source.Where(predicate);
        }

        public static List<TResult> Map<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector)
        {
            return source.Select(selector).ToList();
        }

        public static string Join(this IEnumerable<string> source, string separator)
        {
            return string.Join(separator, source);
        }
    }
}
