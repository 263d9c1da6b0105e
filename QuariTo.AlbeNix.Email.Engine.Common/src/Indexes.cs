using System;
using QuariTo.Data.Common;
using QuariTo.Logging;
using ESE = Microsoft.Isam.Esent.Interop;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    public class Indexes : IDisposable
    {
        private Log _log;
        private IDataSessionManager _dsm;

        public Indexes(Log log, IDataSessionManager dsm)
        {
            _log = log;
            _dsm = dsm;
        }
        public void Dispose()
        {
        }

        #region LicensedUserProxy
        /// <summary>
        /// Idempotent: the index is created only if no index with this name exists, compared
        /// case-insensitively.
        /// </summary>
        public void CreateLicensedUserProxyIndexes()
        {
            using (IDataSession ds = _dsm.GetSession())
            {
                using (IDataTable dt = ds.GetTable("LicensedUserProxy"))
                {
                    String indexName = "INSTALLATION_USER";
                    bool createIndexRequired = true;
                    {
                        foreach (ESE.IndexInfo ii in ESE.Api.GetTableIndexes((ESE.JET_SESID)ds.Id, dt.Id))
                        {
                            if (String.Compare(ii.Name, indexName, true) == 0)
                            {
                                createIndexRequired = false;
                            }
                        }
                    }
                    if (createIndexRequired)
                    {
                        // ESENT key format: each column is prefixed with + for ascending order and
                        // ends with a null, and the list ends with a double null. The length
                        // passed includes those terminators.
                        String indexFields = "+InstallationId\0+LicensedUserId\0\0";
                        using (ESE.Transaction transaction = new ESE.Transaction((ESE.JET_SESID)ds.Id))
                        {
                            // 100 is the index density in percent, which leaves pages fully
                            // packed.
                            ESE.Api.JetCreateIndex((ESE.JET_SESID)ds.Id, dt.Id, indexName, ESE.CreateIndexGrbit.None, indexFields, indexFields.Length, 100);
                            transaction.Commit(ESE.CommitTransactionGrbit.None);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing if the index is absent, so it is safe to call repeatedly.
        /// </summary>
        public void DeleteLicensedUserProxyIndexes()
        {
            using (IDataSession ds = _dsm.GetSession())
            {
                using (IDataTable dt = ds.GetTable("LicensedUserProxy"))
                {
                    String indexName = "INSTALLATION_USER";
                    foreach (ESE.IndexInfo ii in ESE.Api.GetTableIndexes((ESE.JET_SESID)ds.Id, dt.Id))
                    {
                        if (String.Compare(ii.Name, indexName, true) == 0)
                        {
                            using (ESE.Transaction transaction = new ESE.Transaction((ESE.JET_SESID)ds.Id))
                            {
                                ESE.Api.JetDeleteIndex((ESE.JET_SESID)ds.Id, dt.Id, indexName);
                                transaction.Commit(ESE.CommitTransactionGrbit.None);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region IpRangeElem

        /// <summary>
        /// Same idempotent pattern as the LicensedUserProxy index, with a three-column key of
        /// IpRangeId, Type and Ip.
        /// </summary>
        public void CreateIpRangeElemsIndexes()
        {
            using (IDataSession ds = _dsm.GetSession())
            {
                using (IDataTable dt = ds.GetTable("IpRangeElem"))
                {
                    String indexName = "IPRANGE_TYPE_IP";
					bool createIndexRequired = true;
					{
						foreach(ESE.IndexInfo ii in ESE.Api.GetTableIndexes((ESE.JET_SESID)ds.Id, dt.Id))
						{
                            if (String.Compare(ii.Name, indexName, true) == 0)
							{
								createIndexRequired = false;
							}
						}
					}
					if(createIndexRequired)
					{
						String indexFields = "+IpRangeId\0+Type\0+Ip\0\0";
                        using (ESE.Transaction transaction = new ESE.Transaction((ESE.JET_SESID)ds.Id))
						{
                            ESE.Api.JetCreateIndex((ESE.JET_SESID)ds.Id, dt.Id, indexName, ESE.CreateIndexGrbit.None, indexFields, indexFields.Length, 100);
							transaction.Commit(ESE.CommitTransactionGrbit.None);
						}
					}
                }
            }
        }

        #endregion

    }
}
