using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Web.Script.Serialization;

namespace Galvilix.Utility
{
	/// <summary>
	/// The JSON text of the gallery server's answers and feed items: parsing, writing, and filling
	/// the model types (ShareSummary, FileDigest, …) whose public field names are the JSON keys.
	/// </summary>
	internal static class WebJson
	{
		static JavaScriptSerializer NewSerializer ()
		{
			JavaScriptSerializer serializer = new JavaScriptSerializer();
			serializer.MaxJsonLength = int.MaxValue;
			return serializer;
		}

		/// <summary>The object of a JSON text, or null when the text is empty or not a JSON object.</summary>
		public static IDictionary<string, object> ParseObject (string json)
		{
			if (string.IsNullOrEmpty(json))
				return null;
			try {
				return NewSerializer().DeserializeObject(json) as IDictionary<string, object>;
			} catch (ArgumentException) {
				return null;
			} catch (InvalidOperationException) {
				return null;
			}
		}

		public static string Serialize (object value)
		{
			return NewSerializer().Serialize(value);
		}

		public static string GetString (IDictionary<string, object> obj, string key)
		{
			object value;
			if (obj == null || !obj.TryGetValue(key, out value) || value == null)
				return null;
			return System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static IList GetList (IDictionary<string, object> obj, string key)
		{
			object value;
			if (obj == null || !obj.TryGetValue(key, out value))
				return null;
			return value as IList;
		}

		/// <summary>Fills a new T from a JSON object: each public field or property takes the key of its name.</summary>
		public static T ToObject<T> (IDictionary<string, object> obj)
		{
			return (T)ToObject(typeof(T), obj);
		}

		public static List<T> ToList<T> (IList items)
		{
			List<T> list = new List<T>();
			if (items != null) {
				foreach (object item in items)
					list.Add((T)Convert(typeof(T), item));
			}
			return list;
		}

		static object ToObject (Type type, IDictionary<string, object> obj)
		{
			object result = Activator.CreateInstance(type);
			if (obj == null)
				return result;
			foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance)) {
				object value;
				if (!obj.TryGetValue(member.Name, out value) || value == null)
					continue;
				FieldInfo field = member as FieldInfo;
				PropertyInfo property = member as PropertyInfo;
				if (field != null)
					field.SetValue(result, Convert(field.FieldType, value));
				else if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
					property.SetValue(result, Convert(property.PropertyType, value), null);
			}
			return result;
		}

		static object Convert (Type type, object value)
		{
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type == typeof(string))
				return System.Convert.ToString(value, CultureInfo.InvariantCulture);
			if (type == typeof(object))
				return value;
			if (type.IsEnum)
				return Enum.Parse(type, System.Convert.ToString(value, CultureInfo.InvariantCulture), true);
			if (type.IsPrimitive || type == typeof(decimal)) {
				string text = System.Convert.ToString(value, CultureInfo.InvariantCulture);
				if (type != typeof(bool) && string.IsNullOrEmpty(text))
					return Activator.CreateInstance(type);
				return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			}
			if (type.IsArray) {
				IList items = value as IList ?? new object[] { value };
				Array array = Array.CreateInstance(type.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++)
					array.SetValue(Convert(type.GetElementType(), items[i]), i);
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(type);
				IList items = value as IList ?? new object[] { value };
				foreach (object item in items)
					list.Add(Convert(type.GetGenericArguments()[0], item));
				return list;
			}
			IDictionary<string, object> obj = value as IDictionary<string, object>;
			if (obj != null)
				return ToObject(type, obj);
			return value;
		}
	}
}
