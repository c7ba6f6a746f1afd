/*
 * Marks a property with a number N, which ParameterSerializer turns into the request key parmN.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using System;

	[AttributeUsage(AttributeTargets.Property)]
	public class ParameterAttribute : Attribute
	{
		public ParameterAttribute(int parameterNumber)
		{
			this.ParameterNumber = parameterNumber;
		}

		public int ParameterNumber { get; set; }
	}
}
