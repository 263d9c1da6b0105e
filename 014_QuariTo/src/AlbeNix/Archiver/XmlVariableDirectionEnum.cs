namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>Defines a method variables direction.</summary>
	public enum XmlVariableDirectionEnum
	{
		/// <summary>Input variable.</summary>
		Input,
		/// <summary>Output variable.</summary>
		Output,
		/// <summary>Input/Output variable.</summary>
		InputOutput
	}
}
