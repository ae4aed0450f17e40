// Stand-in for the framework's WelmeVio.Globalization: the attributes that mark localizable strings.
using System;

namespace WelmeVio.Globalization
{
	/// <summary>Marks a static string field (or an enum) whose text can be translated.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Enum | AttributeTargets.Class)]
	public sealed class LocalizedSettingAttribute : Attribute
	{
	}

	/// <summary>Says how many format placeholders a localized string must keep.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class LocalizedSettingVerificationAttribute : Attribute
	{
		public LocalizedSettingVerificationAttribute(int parameterCount)
			: this(parameterCount, new string[0])
		{
		}

		public LocalizedSettingVerificationAttribute(int parameterCount, string[] requiredTexts)
		{
			ParameterCount = parameterCount;
			RequiredTexts = requiredTexts ?? new string[0];
		}

		public int ParameterCount { get; private set; }

		public string[] RequiredTexts { get; private set; }
	}

	/// <summary>
	/// Marks a static string field whose value goes to a property: ("Prop") on the control itself,
	/// ("child", "Prop") on a child control, ("child", "A", "B") on a nested property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TargetedLocalizedSettingAttribute : Attribute
	{
		public TargetedLocalizedSettingAttribute(params string[] target)
		{
			Target = target ?? new string[0];
		}

		public string[] Target { get; private set; }
	}

	/// <summary>Like <see cref="TargetedLocalizedSettingAttribute"/>, but the value is not applied.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class IgnoreTargetedLocalizedSettingAttribute : Attribute
	{
		public IgnoreTargetedLocalizedSettingAttribute(params string[] target)
		{
			Target = target ?? new string[0];
		}

		public string[] Target { get; private set; }
	}

	/// <summary>The display text of an enum member, read by <see cref="LocalizedEnums.ToString(Enum)"/>.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class DescriptionAttribute : Attribute
	{
		public DescriptionAttribute(string description)
		{
			Description = description;
		}

		public string Description { get; private set; }
	}
}
