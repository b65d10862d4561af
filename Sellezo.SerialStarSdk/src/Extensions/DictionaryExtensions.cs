/*
 * Fills a dictionary from a sequence, keying each element by a property that a lambda selects and
 * that is read through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Sellezo.SerialStarSdk.Extensions
{
    public static class DictionaryExtensions
    {
        public static void AddByKey<TKey, TValue>(this Dictionary<TKey, TValue> dict, IEnumerable<TValue> targets,
            Expression<Func<TValue, TKey>> propertyToAdd)
        {
            // The lambda body must be a plain property access such as x => x.Mnemonic. A field
            // access fails the PropertyInfo cast and a method call fails the MemberExpression
            // cast, each with InvalidCastException.
            var prop = (PropertyInfo)((MemberExpression)propertyToAdd.Body).Member;

            foreach (var target in targets)
            {
                var key = prop.GetValue(target);
                // A null key also fails this test.
                if (!(key is TKey)) throw new Exception("Value type does not match the key type.");
                // Add throws ArgumentException on a duplicate key, and elements added before it
                // stay in the dictionary.
                dict.Add((TKey)key, target);
            }
        }
    }
}
