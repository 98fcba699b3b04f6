// Stand-in for the J# runtime's java.util: only the members this library calls, each delegating
// to the .NET base library (generic collections, CultureInfo). It is not the J# runtime itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Comparable = java.lang.Comparable;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();
		Object next();
	}

	public interface Enumeration
	{
	}

	public interface Collection
	{
		bool add(Object o);
		bool contains(Object o);
		Iterator iterator();
	}

	public interface List : Collection
	{
	}

	public interface Set : Collection
	{
	}

	public interface Map
	{
		Object get(Object key);
		Object put(Object key, Object value);
		bool containsKey(Object key);
		Set keySet();
		Collection values();
	}

	public interface SortedMap : Map
	{
	}

	/// <summary>
	/// Walks a list by index; also serves as the Enumeration that Hashtable.keys returns.
	/// </summary>
	internal class ItemIterator : Iterator, Enumeration
	{
		private readonly IList<Object> items;
		private int index;

		internal ItemIterator(IList<Object> items)
		{
			this.items = items;
		}

		public bool hasNext()
		{
			return index < items.Count;
		}

		public Object next()
		{
			return items[index++];
		}
	}

	public class ArrayList : List
	{
		internal readonly List<Object> items;

		public ArrayList()
		{
			items = new List<Object>();
		}

		public ArrayList(Collection c) : this()
		{
			Iterator i = c.iterator();
			while (i.hasNext())
			{
				items.Add(i.next());
			}
		}

		internal ArrayList(IEnumerable<Object> items)
		{
			this.items = new List<Object>(items);
		}

		public virtual bool add(Object o)
		{
			items.Add(o);
			return true;
		}

		public virtual bool contains(Object o)
		{
			return items.Contains(o);
		}

		public virtual Iterator iterator()
		{
			return new ItemIterator(items);
		}

		/// <summary>
		/// A new array of the argument's element type, so that it can be cast to that array type.
		/// </summary>
		public virtual Object[] toArray(Object[] a)
		{
			Object[] array = (Object[]) Array.CreateInstance(a.GetType().GetElementType(), items.Count);
			items.CopyTo(array);
			return array;
		}
	}

	public class LinkedList : ArrayList
	{
	}

	public class Collections
	{
		/// <summary>
		/// The order of Comparable elements, as sort and TreeMap use it.
		/// </summary>
		internal static readonly IComparer<Object> NATURAL_ORDER = Comparer<Object>.Create((a, b) => ((Comparable) a).compareTo(b));

		/// <summary>
		/// Sorts in natural order; OrderBy is stable, as Java's sort is.
		/// </summary>
		public static void sort(List list)
		{
			List<Object> items = ((ArrayList) list).items;
			Object[] sorted = items.OrderBy(item => item, NATURAL_ORDER).ToArray();
			items.Clear();
			items.AddRange(sorted);
		}
	}

	public abstract class AbstractMap : Map
	{
		protected readonly IDictionary<Object, Object> entries;

		protected AbstractMap(IDictionary<Object, Object> entries)
		{
			this.entries = entries;
		}

		public virtual Object get(Object key)
		{
			Object value;
			entries.TryGetValue(key, out value);
			return value;
		}

		public virtual Object put(Object key, Object value)
		{
			Object previous = get(key);
			entries[key] = value;
			return previous;
		}

		public virtual bool containsKey(Object key)
		{
			return entries.ContainsKey(key);
		}

		/// <summary>
		/// A copy of the keys, so the map may change while they are walked.
		/// </summary>
		public virtual Set keySet()
		{
			return new KeySet(entries.Keys);
		}

		public virtual Collection values()
		{
			return new ArrayList(entries.Values);
		}

		private class KeySet : ArrayList, Set
		{
			internal KeySet(IEnumerable<Object> keys) : base(keys)
			{
			}
		}
	}

	public class HashMap : AbstractMap
	{
		public HashMap() : base(new Dictionary<Object, Object>())
		{
		}
	}

	public class Hashtable : HashMap
	{
		public virtual Enumeration keys()
		{
			return new ItemIterator(new List<Object>(entries.Keys));
		}
	}

	/// <summary>
	/// Keys in ascending natural order.
	/// </summary>
	public class TreeMap : AbstractMap, SortedMap
	{
		public TreeMap() : base(new SortedDictionary<Object, Object>(Collections.NATURAL_ORDER))
		{
		}
	}

	/// <summary>
	/// Language, country and variant; the language is kept in lower case and the country in upper
	/// case, as Java keeps them.
	/// </summary>
	public sealed class Locale
	{
		private readonly String language;
		private readonly String country;
		private readonly String variant;

		public Locale(String language, String country) : this(language, country, "")
		{
		}

		public Locale(String language, String country, String variant)
		{
			this.language = language.ToLowerInvariant();
			this.country = country.ToUpperInvariant();
			this.variant = variant;
		}

		/// <summary>
		/// The locale of the current culture, "en-US" giving en_US.
		/// </summary>
		public static Locale getDefault()
		{
			String[] parts = CultureInfo.CurrentCulture.Name.Split('-');
			return new Locale(parts[0], parts.Length > 1 ? parts[1] : "");
		}

		public String getLanguage()
		{
			return language;
		}

		public String getCountry()
		{
			return country;
		}

		public String getVariant()
		{
			return variant;
		}

		/// <summary>
		/// The culture's name for language and country, such as "German (Switzerland)".
		/// </summary>
		public String getDisplayName()
		{
			return CultureInfo.GetCultureInfo(country.Length > 0 ? language + "-" + country : language).DisplayName;
		}

		/// <summary>
		/// "de", "de_CH", "de_CH_x", and "de__x" for a variant with no country.
		/// </summary>
		public override String ToString()
		{
			String text = language;
			if (country.Length > 0 || variant.Length > 0)
			{
				text += "_" + country;
			}
			if (variant.Length > 0)
			{
				text += "_" + variant;
			}
			return text;
		}

		public override bool Equals(Object o)
		{
			return o is Locale && o.ToString().Equals(ToString());
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
	}

	public class MissingResourceException : java.lang.RuntimeException
	{
		public MissingResourceException(String message) : base(message)
		{
		}
	}

	/// <summary>
	/// Values by key: the bundle's own, else its parent's.
	/// </summary>
	public abstract class ResourceBundle
	{
		protected ResourceBundle parent;

		public Object getObject(String key)
		{
			Object value = handleGetObject(key);
			if (value == null && parent != null)
			{
				return parent.getObject(key);
			}
			if (value == null)
			{
				throw new MissingResourceException("Can't find resource for key " + key);
			}
			return value;
		}

		public String getString(String key)
		{
			return (String) getObject(key);
		}

		public abstract Object handleGetObject(String key);

		public abstract Enumeration getKeys();
	}
}
