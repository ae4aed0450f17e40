// Stand-in for the framework's WelmeVio.Functional: an optional value (Nothing or Just a value).
using System.Collections;
using System.Collections.Generic;

namespace WelmeVio.Functional
{
	public sealed class Maybe<T> : IEnumerable<T>
	{
		private readonly T value;
		private readonly bool hasValue;

		private Maybe(T value, bool hasValue)
		{
			this.value = value;
			this.hasValue = hasValue;
		}

		public static Maybe<T> Nothing
		{
			get { return new Maybe<T>(default(T), false); }
		}

		public static Maybe<T> Just(T value)
		{
			return new Maybe<T>(value, true);
		}

		public bool IsEmpty
		{
			get { return !hasValue; }
		}

		public T Value
		{
			get { return value; }
		}

		public IEnumerator<T> GetEnumerator()
		{
			if (hasValue)
				yield return value;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
