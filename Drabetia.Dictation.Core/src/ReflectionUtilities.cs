using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Core
{
	public static class ReflectionUtilities
	{
		/// <summary>
		/// Returns the first attribute of type T on the member, inherited ones included, or null.
		/// </summary>
		public static T GetAttribute<T>(this MemberInfo member) where T : Attribute
		{
			return member.GetCustomAttributes(typeof(T), true).OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Returns the first attribute of type T on the property the accessor reads, or null.
		/// </summary>
		public static T GetAttribute<T>(IPropertyAccessor property) where T : Attribute
		{
			var declaringType = property.DeclaringType as Type;
			var propertyInfo = declaringType == null ? null : declaringType.GetProperty(property.Name,
				BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
			return propertyInfo == null ? null : propertyInfo.GetAttribute<T>();
		}

		/// <summary>
		/// The file version the assembly carries, else its assembly version.
		/// </summary>
		public static string GetFileVersion(Assembly assembly)
		{
			var attribute = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
			return attribute != null ? attribute.Version : assembly.GetName().Version.ToString();
		}

		/// <summary>
		/// The product name of the program that runs, else its process name.
		/// </summary>
		public static string GetProductName()
		{
			var assembly = Assembly.GetEntryAssembly();
			var attribute = assembly == null ? null : (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
			return attribute != null ? attribute.Product : Process.GetCurrentProcess().ProcessName;
		}
	}
}
