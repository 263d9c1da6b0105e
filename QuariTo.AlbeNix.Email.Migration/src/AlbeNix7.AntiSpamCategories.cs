using System.Collections.Generic;
using CodeBase;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Migration
{
	public partial class AlbeNix7
	{
		/// <summary>
		/// Each old anti-spam category becomes an anti-spam generic action in the anti-spam
		/// component folder (made when missing); _tt["PP4_ASCATEGORIES"] maps its ARCHIVE_ID to the new action.
		/// </summary>
		void PP4_ASCATEGORIES() {
			string t = "PP4_ASCATEGORIES";
			_log.InfoFormat("Processing table {0}...", t);
			if(!_tt.ContainsKey(t)) {
				_tt.Add(t, new Dictionary<int, int>());
				IAdminFolder folder;
				using(TableAdminFolder taf = new TableAdminFolder(_i, _pipe)) {
					folder = taf.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"));
					if(folder == null) {
						folder = taf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.dll",
							ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_DESC"), false, true);
					}
				}
				Data4 d1 = GetTable(t);
				Field4 d1_archive_id = new Field4(d1, "ARCHIVE_ID");
				Field4 d1_name = new Field4(d1, "NAME");
				Field4 d1_desc = new Field4(d1, "DESC");
				Field4 d1_pri_act = new Field4(d1, "PRI_ACT");
				Field4 d1_act_data = new Field4(d1, "ACT_DATA");
				using(TableGenericAction tg = new TableGenericAction(_i, _pipe)) {
					for(d1.top(); d1.eof() == 0; d1.skip(1)) {
						if(d1.deleted() == 0) {
							GenericPrimaryActionEnum act = (GenericPrimaryActionEnum) d1_pri_act.getInt();
							_tt[t].Add(d1_archive_id.getInt(), tg.AddGenericAction(_user, folder, d1_name.str(), d1_desc.str(), GenericActionTypeEnum.AntiSpam, act,
								AlbeNix7Local.PP4_ASCATEGORIES_MapFolder(act, d1_act_data.str(), _tt),
								false, null, false, null, false, null, false, false, false, false, false, false, false, false, null).Id);
						}
					}
				}
				d1.close();
				_log.InfoFormat("{0} rows migrated.", _tt[t].Count);
			}
		}

		/// <summary>
		/// _tt["PP4_ASACTIONS"] maps each old ACT_ID to the generic action of its category
		/// (ARCHIVE_ID), as the virus scanner settings store it.
		/// </summary>
		void PP4_ASACTIONS() {
			string t = "PP4_ASACTIONS";
			_log.InfoFormat("Processing table {0}...", t);
			if(!_tt.ContainsKey(t)) {
				_tt.Add(t, new Dictionary<int, int>());
				Data4 d1 = GetTable(t);
				Field4 d1_act_id = new Field4(d1, "ACT_ID");
				Field4 d1_archive_id = new Field4(d1, "ARCHIVE_ID");
				for(d1.top(); d1.eof() == 0; d1.skip(1)) {
					if(d1.deleted() == 0 && _tt["PP4_ASCATEGORIES"].ContainsKey(d1_archive_id.getInt())) {
						_tt[t][d1_act_id.getInt()] = _tt["PP4_ASCATEGORIES"][d1_archive_id.getInt()];
					}
				}
				d1.close();
				_log.InfoFormat("{0} rows migrated.", _tt[t].Count);
			}
		}
	}
}
