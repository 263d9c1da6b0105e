using System;
using dbconf=QuariTo.AlbeNix.Email.GreyListing.Storage;
using dbconfTA=QuariTo.AlbeNix.Email.GreyListing.Storage;
using Logger = QuariTo.AlbeNix.Email.GreyListing.Commands.Logger;

namespace QuariTo.AlbeNix.Email.GreyListing.Common
{
	/// <summary>
	/// GreyList configuration
	/// </summary>
	public class Config : MarshalByRefObject
	{
		/// <summary>
		/// These fields keep their previous values when a row is missing or does not parse, so a
		/// bad stored value silently leaves the old period in force.
		/// </summary>
		private TimeSpan _blockUntil;
		private TimeSpan _acceptUntil1;
		private TimeSpan _acceptUntil2;

		private readonly dbconfTA.GreyListingDataSetTableAdapters.ConfigurationTableAdapter _configurationTableAdapter =
			new dbconfTA.GreyListingDataSetTableAdapters.ConfigurationTableAdapter();
		private readonly dbconf.GreyListingDataSet.ConfigurationDataTable _configurationTable =
			new dbconf.GreyListingDataSet.ConfigurationDataTable();

		/// <summary>
		/// Gets or sets the block until.
		/// Time for which a triplet is blocked.
		/// </summary>
		/// <value>The block until.</value>
		public TimeSpan BlockUntil
		{
			get { return _blockUntil; }
			set
			{
				_blockUntil = value;
				// The field is set before the database write, and SetValue then reloads. If the
				// save fails, the reload can replace the value just assigned with the one still
				// stored.
				SetValue(Constants.CFG_BLOCK_UNTIL, value.ToString());
			}
		}

		/// <summary>
		/// Gets or sets the accept until 1.
		/// Time before the third email-to-email retry is accepted.
		/// </summary>
		/// <value>The accept until 1.</value>
		public TimeSpan AcceptUntilShort
		{
			get { return _acceptUntil1; }
			set
			{
				_acceptUntil1 = value;
				SetValue(Constants.CFG_ACCEPT1_UNTIL, value.ToString());
			}
		}

		/// <summary>
		/// Gets or sets the accept until 2.
		/// The period after acceptUntil value is extended by the AcceptUntilShort if the retries
		/// occur within the AcceptUntilLong from the last accept, otherwise value is reset to AcceptUntillLong.
		/// </summary>
		/// <value>The accept until 2.</value>
		public TimeSpan AcceptUntilLong
		{
			get { return _acceptUntil2; }
			set
			{
				_acceptUntil2 = value;
				SetValue(Constants.CFG_ACCEPT2_UNTIL, value.ToString());
			}
		}

		/// <summary>
		/// Reloads this instance.
		/// </summary>
		public void Reload()
		{
			try
			{
				_configurationTableAdapter.Fill(_configurationTable);
				// Fill is called on the same table each time; rows are looked up by parameterId,
				// so each key is expected to appear once.
				dbconf.GreyListingDataSet.ConfigurationRow row = _configurationTable.FindByparameterId(Constants.CFG_BLOCK_UNTIL);
				if (row != null)
					TimeSpan.TryParse(row.Value, out _blockUntil);

				row = _configurationTable.FindByparameterId(Constants.CFG_ACCEPT1_UNTIL);
				if (row != null)
					TimeSpan.TryParse(row.Value, out _acceptUntil1);

				row = _configurationTable.FindByparameterId(Constants.CFG_ACCEPT2_UNTIL);
				if (row != null)
					TimeSpan.TryParse(row.Value, out _acceptUntil2);
			}
			catch(Exception ex)
			{
				Logger.Log.Warn("DB Error! Reading GreyList configuration data failed!", ex);
			}
		}

		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="parameterId">The parameter id.</param>
		/// <param name="value">The value.</param>
		public void SetValue(string parameterId, string value)
		{
			// The table is reloaded first so the row lookup below decides correctly between an
			// update and an insert.
			Reload();
			dbconf.GreyListingDataSet.ConfigurationRow row = _configurationTable.FindByparameterId(parameterId);

			try
			{
				if (row != null)
					_configurationTableAdapter.Update(value, parameterId);
				else
					_configurationTableAdapter.Insert(parameterId, value);
			}
			catch(Exception ex)
			{
				Logger.Log.Warn("DB Error! Saving GreyList configuration data failed!", ex);
			}

			// Reloading afterwards refreshes all three cached periods from the database, not only
			// the one just written.
			Reload();
		}
	}
}
