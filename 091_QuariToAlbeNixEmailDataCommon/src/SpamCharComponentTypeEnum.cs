namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SpamCharComponentTypeEnum
	{
		/// <summary>
		/// Values run 0 to 2, from no parameters to required parameters.
		/// </summary>
		NoParameters = 0,
		HasParameters = 1,
		NeedParameters = 2,
	}
}
