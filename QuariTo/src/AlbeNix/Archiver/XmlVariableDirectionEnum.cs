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
		InputOutput,
		IN = Input, In = Input, INPUT = Input, input = Input, VAR_IN = Input, dtIN = Input, OUT = Output, Out = Output, OUTPUT = Output, output = Output, VAR_OUT = Output, dtOUT = Output, INOUT = InputOutput, INPUT_OUTPUT = InputOutput, inputoutput = InputOutput,
	}
}
