/*
 * Extends lists with a random pick, and sequences with a lazy Where that tests each item only as
 * the caller enumerates.
 */
using System;
using System.Collections.Generic;

namespace SLinq {
	public static class SLinqExtensions {
		/// <summary>
		/// A uniformly random element, drawn through UnityEngine.Random.
		/// </summary>
		public static T Random<T>(this IList<T> list) {
			return list[UnityEngine.Random.Range(0, list.Count)];
		}

		public static IEnumerable<T> Where<T>(this IEnumerable<T> source, Func<T, bool> predicate) {
			foreach(T item in source) {
				if(predicate(item)) {
					yield return item;
				}
			}
		}
	}
}
