using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// One setting of a spam characteristic plug-in: its kind, the label shown to the
	/// administrator, the code the plug-in reads it by, and its value as text.
	/// </summary>
	[Serializable]
	public class SpamCharParameter
	{
		public SpamCharParameter() { }

		public SpamCharParameter(SpamCharParameterTypeEnum type, string name, string code, string value, int order)
		{
			Type = type;
			Name = name;
			Code = code;
			Value = value;
			Order = order;
		}

		public SpamCharParameterTypeEnum Type { get; set; }
		public string Name { get; set; }
		public string Code { get; set; }
		public string Value { get; set; }
		public int Order { get; set; }
	}
}
