/*
 * Contract for a configurable component: an enabled switch, a read-only flag, parameters read and
 * written by index, and the assembly version, assembly date and extracted item count.
 */
namespace QuariTo.AlbeNix.Archiver
{
	using System;
	public interface IConfiguration
	{
		bool Enabled
		{
			get;
			set;
		}
		bool ReadOnly
		{
			get;
		}

		int parameterCount
		{
			get;
		}

		/// <summary>
		/// get parameter values
		/// </summary>
		object GetParameter(int index, string language, out ExtractorParam extractorParameter);
		void SetParameter(int index, object value); 

		Version AssemblyVersion
		{
			get;
		}
		DateTime AssemblyDate
		{
			get;
		}
		int ItemsExtracted
		{
			get;
		}
	}
}
