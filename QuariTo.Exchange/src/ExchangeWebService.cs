/*
 * Wraps an Exchange Web Services SOAP binding to find, read, create, update and send mailbox
 * items, and to find or create folders by path, optionally impersonating a mailbox by its primary
 * SMTP address. Each server call builds a request object, gets a fresh binding from
 * GetServerBinding configured from the instance's server, URL, credentials, version and
 * impersonation settings, disposes it with using, and inspects only the first response message. A
 * custom string extended property, keyed by sisaGuid and sisaPropertyName, is written by
 * SetSisaTag, UpdateItemContent and CreateItemContent, and read back by GetSisaTag,
 * FindItemBySisaId and ItemHasSisaId. Unsuccessful server responses become EWSException, and most
 * methods also wrap lower-level exceptions in EWSException with the inner message. Constructing
 * any instance installs a process-wide certificate validation callback on ServicePointManager.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;
using System.Xml.Serialization;

namespace QuariTo.Exchange {
    /// <summary>
    /// A class to interact with the Exchange Web Service
    /// </summary>
    public class ExchangeWebService : IDisposable {

        //---[ SISA Specific Items ]------------
        public static Guid sisaGuid = new Guid("{69930fcd-7d2c-4451-9c9f-b3602311adbe}");
        /// <summary>
        /// Together with sisaGuid, this names the string extended property that every tag read and
        /// write in this class addresses. Changing either value makes the reads point at a
        /// different property than the one already stored on existing items.
        /// </summary>
        public static string sisaPropertyName = "PPE-SISA";
        //--------------------------------------

        private static RemoteCertificateValidationCallback _certificateValidation;

        /// <summary>
        /// Host name used to build the default service URL. The Url property reads it only while no
        /// explicit URL has been set.
        /// </summary>
        private string _server = "localhost";
        /// <summary>
        /// The web service URL
        /// </summary>
        public string _url = "https://localhost/EWS/exchange.asmx";
        /// <summary>
        /// True once the web service URL has been set explicitly
        /// </summary>
        private bool _urlSet = false;
        /// <summary>
        /// The username (Not needed)
        /// </summary>
        private string _userName = "";
        /// <summary>
        /// The password (Not needed)
        /// </summary>
        private string _password = "";
        /// <summary>
        /// True if we should use SSL
        /// </summary>
        private bool _useSSL = true;
        /// <summary>
        /// The version of EWS
        /// </summary>
        private EWS.ExchangeVersionType _exVersion = EWS.ExchangeVersionType.Exchange2010;
        /// <summary>
        /// The email address we will impersonate
        /// </summary>
        private string _emailAddress = "";

        /// <summary>
        /// Base constructor that the other overloads chain to. It caches one delegate in the static
        /// field, so every instance installs the same callback. It then assigns that delegate to
        /// ServicePointManager.ServerCertificateValidationCallback, which governs HTTPS certificate
        /// checks for the whole application domain, not only for the bindings this object creates.
        /// </summary>
        public ExchangeWebService(EWS.ExchangeVersionType version, string server) {
            _exVersion = version;
            _server = server;

            // Validate the server certificate of HTTPS connections
            if (_certificateValidation == null)
                _certificateValidation = new RemoteCertificateValidationCallback(ValidateServerCertificate);

            // The assignment runs on every construction. Because the cached delegate is reused,
            // repeated construction leaves the global callback unchanged unless other code has
            // replaced it in the meantime.
            ServicePointManager.ServerCertificateValidationCallback = _certificateValidation;
        }

        public ExchangeWebService(EWS.ExchangeVersionType version, string server, string userName, string password) : this(version, server) {
            _userName = userName;
            _password = password;
        }

        /// <summary>
        /// Adds a mailbox to impersonate. A non-empty address makes GetServerBinding attach an
        /// ExchangeImpersonation header keyed by primary SMTP address to every binding it creates.
        /// </summary>
        public ExchangeWebService(EWS.ExchangeVersionType version, string server, string userName, string password, string emailAddress) : this(version, server, userName, password) {
            _userName = userName;
            _password = password;
            _emailAddress = emailAddress;
        }

        public string Server {
            get {
                return _server;
            }
            set {
                _server = value;
            }
        }

        /// <summary>
        /// Until the setter runs, the URL is derived on each read from UseSSL and Server, so
        /// changing either property later changes the URL. After any set, including to an empty
        /// string, the stored value wins for the rest of the object's life, because nothing here
        /// clears _urlSet.
        /// </summary>
        public string Url {
            get {
                if (_urlSet)
                    return _url;
                // Built from the scheme text, two slashes, the server and the fixed EWS path. For
                // example, UseSSL false and Server srv01 give the http scheme, then srv01, then
                // the fixed asmx path.
                return string.Format("{0}//{1}/EWS/exchange.asmx", (UseSSL ? "https:" : "http:"), Server);
            }
            set {
                _url = value;
                _urlSet = true;
            }
        }

        public string UserName {
            get {
                return _userName;
            }
            set {
                _userName = value;
            }
        }

        public string UserNameNoDomain {
            get {
                if (UserName.Contains("\\"))
                    return UserName.Substring(UserName.IndexOf("\\") + 1);
                else
                    return UserName;
            }
        }
        public string UserDomain {
            get {
                if (UserName.Contains("\\"))
                    return UserName.Substring(0,UserName.IndexOf("\\"));
                else
                    return "";
            }
        }

        public string Password {
            get {
                return _password;
            }
            set {
                _password = value;
            }
        }

        /// <summary>
        /// Only affects the derived URL. Once Url has been set explicitly, this flag no longer
        /// changes anything.
        /// </summary>
        public bool UseSSL {
            get {
                return _useSSL;
            }
            set {
                _useSSL = value;
            }
        }

        /// <summary>
        /// Read by GetServerBinding for the RequestServerVersion header of each new binding, so a
        /// change applies from the next operation on.
        /// </summary>
        public EWS.ExchangeVersionType ExchangeVersion {
            get {
                return _exVersion;
            }
            set {
                _exVersion = value;
            }
        }

        /// <summary>
        /// Setting this to empty turns impersonation off for later calls. Any non-empty value turns
        /// it on for every later request.
        /// </summary>
        public string EmailAddress {
            get {
                return _emailAddress;
            }
            set {
                _emailAddress = value;
            }
        }

        #region Impersonation

        /// <summary>
        /// Creates a new binding on every call. Callers own it and dispose it through using, so
        /// this object keeps no binding or connection state between operations. All settings are
        /// read at call time, so property changes take effect with the next operation.
        /// </summary>
        public EWS.ExchangeServiceBinding GetServerBinding() {
            try {
                EWS.ExchangeServiceBinding esb = new EWS.ExchangeServiceBinding();

                // Set the exchange version we want to talk to
                esb.RequestServerVersionValue = new EWS.RequestServerVersion();
                // Every request on this binding carries this version in its RequestServerVersion
                // header, and the server answers using that version's schema.
                esb.RequestServerVersionValue.Version = ExchangeVersion;

                // A null or empty user name selects the default credentials of the identity the
                // process runs under. Only the non-empty case reaches UserNameNoDomain, whose
                // Contains call would throw on null.
                if (string.IsNullOrEmpty(UserName)) {
                    esb.Credentials = CredentialCache.DefaultCredentials;
                }
                else {
                    esb.Credentials = new NetworkCredential(UserNameNoDomain, Password, UserDomain);
                }

                // Url is read here, so an explicitly set URL overrides both Server and UseSSL.
                esb.Url = Url;

                // Impersonation is attached only for a non-empty address. Every request through
                // this binding then acts on that mailbox, including the distinguished folders such
                // as drafts, sentitems and msgfolderroot used elsewhere in this class.
                if (!string.IsNullOrEmpty(EmailAddress)) {
                    EWS.ExchangeImpersonationType impersonationType = new EWS.ExchangeImpersonationType();
                    EWS.ConnectingSIDType connectingSIDType = new EWS.ConnectingSIDType();
                    connectingSIDType.Item = EmailAddress;
                    connectingSIDType.ItemElementName = EWS.ItemChoiceType.PrimarySmtpAddress;
                    impersonationType.ConnectingSID = connectingSIDType;
                    esb.ExchangeImpersonation = impersonationType;
                }

                return esb;
            }
            catch (Exception ex) {
                // Any failure while building the binding is rethrown as EWSException, carrying the
                // URL in its message and the original exception as the inner exception.
                throw new EWSException(string.Format("Failed to get EWS server binding on '{0}'", Url), ex);
            }
        }

        #endregion

        #region Read Item Methods

        /// <summary>
        /// Find an item in a folder based on the internet message id.
        /// </summary>
        public EWS.ItemIdType FindByMessageId(string messageId, EWS.BaseFolderIdType folder, EWS.ItemQueryTraversalType traversal) {
            // Stays null unless the server returns at least one match, so null means not found,
            // while server-side failures throw.
            EWS.ItemIdType itemId = null;

            // Create the response shape
            EWS.ItemResponseShapeType responseShape = new EWS.ItemResponseShapeType();
            responseShape.BaseShape = EWS.DefaultShapeNamesType.IdOnly; // Uses only the item id property

            // Create the request
            EWS.FindItemType findItemType = new EWS.FindItemType {
                ParentFolderIds = new EWS.BaseFolderIdType[] { folder },
                Traversal = traversal,
                ItemShape = responseShape,
                Restriction = new EWS.RestrictionType {
                    Item = new EWS.IsEqualToType {
                        Item = new EWS.PathToUnindexedFieldType {
                            FieldURI = EWS.UnindexedFieldURIType.messageInternetMessageId
                        },
                        FieldURIOrConstant = new EWS.FieldURIOrConstantType {
                            Item = new EWS.ConstantValueType { Value = messageId }
                        }
                    }
                }
            };

            using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                // Execute the request
                EWS.FindItemResponseType findItemResponse = esb.FindItem(findItemType);

                // Grab the response...
                EWS.ResponseMessageType[] responseArray = findItemResponse.ResponseMessages.Items;
                // An absent or empty response array leaves the result null rather than throwing.
                if (responseArray != null && responseArray.Length > 0) {
                    EWS.ResponseMessageType rmt = responseArray[0];
                    // Only the Success class is accepted. A Warning or an Error response throws
                    // with the server's message text.
                    if (rmt.ResponseClass == EWS.ResponseClassType.Success) {
                        EWS.FindItemResponseMessageType firmt = (EWS.FindItemResponseMessageType)rmt;
                        EWS.ArrayOfRealItemsType realItemsType = firmt.RootFolder.Item as EWS.ArrayOfRealItemsType;
                        // Items may be null when nothing matched, hence the null check before
                        // indexing.
                        EWS.ItemType[] itemArray = realItemsType.Items;
                        if (itemArray != null && itemArray.Length > 0) {
                            // When several items share the message id, the first one in the
                            // server's order is returned and the rest are ignored.
                            EWS.ItemType it = itemArray[0];
                            itemId = it.ItemId;
                        }
                    } else {
                        throw new EWSException(string.Format("FindByMessageId failed ({0})", rmt.MessageText));
                    }
                }
            }

            // Return the ItemId
            return itemId;
        }

        /// <summary>
        /// Find an item in a folder based on the thread index.
        /// </summary>
        public EWS.ItemIdType FindItemByThreadIndex(string threadIndex, EWS.BaseFolderIdType folder, EWS.ItemQueryTraversalType traversal) {
            // Same flow as FindByMessageId, but the restriction is an exact equality test of the
            // conversation index field against the given string. It returns the first match's id,
            // or null when nothing matches.
            EWS.ItemIdType itemId = null;

            // Create the response shape
            EWS.ItemResponseShapeType responseShape = new EWS.ItemResponseShapeType();
            responseShape.BaseShape = EWS.DefaultShapeNamesType.IdOnly; // Uses only the item id property

            // Create the request
            EWS.FindItemType findItemType = new EWS.FindItemType {
                ParentFolderIds = new EWS.BaseFolderIdType[] { folder },
                Traversal = traversal,
                ItemShape = responseShape,
                Restriction = new EWS.RestrictionType {
                    Item = new EWS.IsEqualToType {
                        Item = new EWS.PathToUnindexedFieldType {
                            FieldURI = EWS.UnindexedFieldURIType.messageConversationIndex
                        },
                        FieldURIOrConstant = new EWS.FieldURIOrConstantType {
                            Item = new EWS.ConstantValueType { Value = threadIndex }
                        }
                    }
                }
            };

            using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                // Execute the request
                EWS.FindItemResponseType findItemResponse = esb.FindItem(findItemType);

                // Grab the response...
                EWS.ResponseMessageType[] responseArray = findItemResponse.ResponseMessages.Items;
                if (responseArray != null && responseArray.Length > 0) {
                    EWS.ResponseMessageType rmt = responseArray[0];
                    if (rmt.ResponseClass == EWS.ResponseClassType.Success) {
                        EWS.FindItemResponseMessageType firmt = (EWS.FindItemResponseMessageType)rmt;
                        EWS.ArrayOfRealItemsType realItemsType = firmt.RootFolder.Item as EWS.ArrayOfRealItemsType;
                        EWS.ItemType[] itemArray = realItemsType.Items;
                        if (itemArray != null && itemArray.Length > 0) {
                            EWS.ItemType it = itemArray[0];
                            // Only the first match is taken. FindItemsByThreadTopicAndIndex
                            // returns every match instead.
                            itemId = it.ItemId;
                        }
                    } else {
                        throw new EWSException(string.Format("FindBySubjectAndDateSent failed ({0})", rmt.MessageText));
                    }
                }
            }

            // Return the ItemId
            return itemId;
        }

        /// <summary>
        /// Find an item in a folder based on the thread topic and thread index.
        /// </summary>
        public EWS.ItemIdType FindItemByThreadTopicAndIndex(string threadTopic, string threadIndex, EWS.BaseFolderIdType folder, EWS.ItemQueryTraversalType traversal) {
            // Delegates to the multi-item search, which returns an empty array rather than null
            // when nothing matches, so testing Length is enough here.
            EWS.ItemType[] ids = FindItemsByThreadTopicAndIndex(threadTopic, threadIndex, folder, traversal);

            // The first element wins when several items match both topic and index.
            if (ids.Length > 0)
                return (ids[0].ItemId);
            else
                return null;
        }

        /// <summary>
        /// Find multiple items in a folder based on the thread topic and thread index.
        /// </summary>
        public EWS.ItemType[] FindItemsByThreadTopicAndIndex(string threadTopic, string threadIndex, EWS.BaseFolderIdType folder, EWS.ItemQueryTraversalType traversal) {
            // This property will be the SisaItemId
            EWS.PathToExtendedFieldType itemSisaTag = new EWS.PathToExtendedFieldType {
                PropertySetId = sisaGuid.ToString(),
                PropertyName = sisaPropertyName,
                PropertyType = EWS.MapiPropertyTypeType.String
            };

            // Create the response shape
            EWS.ItemResponseShapeType responseShape = new EWS.ItemResponseShapeType {
                BaseShape = EWS.DefaultShapeNamesType.IdOnly,   // Uses only the item id property
                AdditionalProperties = new EWS.BasePathToElementType[] { 
                    itemSisaTag 
                }
            };

            // Create the request
            EWS.FindItemType findItemType = new EWS.FindItemType {
                ParentFolderIds = new EWS.BaseFolderIdType[] { folder },
                Traversal = traversal,
                ItemShape = responseShape,
                Restriction = new EWS.RestrictionType {
                    Item = new EWS.AndType {
                        Items = new EWS.SearchExpressionType[] { 
                            new EWS.IsEqualToType {
                                // Both conditions must hold: the AndType combines an exact match
                                // on the conversation index with an exact match on the
                                // conversation topic.
                                Item = new EWS.PathToUnindexedFieldType {
                                    FieldURI = EWS.UnindexedFieldURIType.messageConversationIndex
                                },
                                FieldURIOrConstant = new EWS.FieldURIOrConstantType {
                                    Item = new EWS.ConstantValueType { Value = threadIndex }
                                }
                            },
                            new EWS.IsEqualToType {
                                Item = new EWS.PathToUnindexedFieldType {
                                    FieldURI = EWS.UnindexedFieldURIType.messageConversationTopic
                                },
                                FieldURIOrConstant = new EWS.FieldURIOrConstantType {
                                    Item = new EWS.ConstantValueType { Value = threadTopic }
                                }
                            }
                        }
                    }
                }
            };

            // Collects the matches. The response shape also asks for the tag property, so a
            // returned item carries it in ExtendedProperty when it is set, and FindItemBySisaId
            // and ItemHasSisaId read it at index 0.
            List<EWS.ItemType> items = new List<EWS.ItemType>();

            using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                // Execute the request
                EWS.FindItemResponseType findItemResponse = esb.FindItem(findItemType);

                // Grab the response...
                EWS.ResponseMessageType[] responseArray = findItemResponse.ResponseMessages.Items;
                if (responseArray != null && responseArray.Length > 0) {
                    EWS.ResponseMessageType rmt = responseArray[0];
                    if (rmt.ResponseClass == EWS.ResponseClassType.Success) {
                        EWS.FindItemResponseMessageType firmt = (EWS.FindItemResponseMessageType)rmt;
                        EWS.ArrayOfRealItemsType realItemsType = firmt.RootFolder.Item as EWS.ArrayOfRealItemsType;
                        EWS.ItemType[] itemArray = realItemsType.Items;
                        if (itemArray != null && itemArray.Length > 0) {
                            // All matched items are copied. No further paging request is issued,
                            // so the result holds only what this single FindItem response
                            // contains.
                            items.AddRange(itemArray);
                        }
                    } else {
                        throw new EWSException(string.Format("FindBySubjectAndDateSent failed ({0})", rmt.MessageText));
                    }
                }
            }

            // Return the items
            return (items.ToArray());
        }

        /// <summary>
        /// Find an item in a folder based on the subject and date.
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="traversal"></param>
        /// <param name="subject"></param>
        /// <param name="dateSent"></param>
        /// <param name="dateSubtract"></param>
        /// <returns></returns>
        public EWS.ItemIdType FindBySubjectAndDateSent(string subject, DateTime dateSent, EWS.BaseFolderIdType folder, EWS.ItemQueryTraversalType traversal, TimeSpan dateSubtract) {
            // Returns the id of the first item whose subject equals subject exactly and whose sent
            // time is at or after the computed bound, or null when nothing matches. A non-success
            // response throws.
            EWS.ItemIdType itemId = null;

            // Create the response shape
            EWS.ItemResponseShapeType responseShape = new EWS.ItemResponseShapeType();
            responseShape.BaseShape = EWS.DefaultShapeNamesType.IdOnly; // Uses only the item id property

            // Create the request
            EWS.FindItemType findItemType = new EWS.FindItemType {
                ParentFolderIds = new EWS.BaseFolderIdType[] { folder },
                Traversal = traversal,
                ItemShape = responseShape,
                Restriction = new EWS.RestrictionType {
                    Item = new EWS.AndType {
                        Items = new EWS.SearchExpressionType[] {
                            new EWS.IsGreaterThanOrEqualToType {
                                 // This is a lower bound only; there is no upper bound. For
                                 // example, a dateSent of 14:30:00 with a ten-minute dateSubtract
                                 // sends 14:20:00 of the same day. The T and the trailing Z are
                                 // written as literal text by the format string.
                                 Item = new EWS.PathToUnindexedFieldType { FieldURI = EWS.UnindexedFieldURIType.itemDateTimeSent },
                                 FieldURIOrConstant = new EWS.FieldURIOrConstantType { Item = new EWS.ConstantValueType {
                                        Value = dateSent.Subtract(dateSubtract).ToString("yyyy-MM-ddTHH:mm:ssZ")
                                    }
                                 }
                            },
                            new EWS.IsEqualToType {
                                 Item = new EWS.PathToUnindexedFieldType {
                                        FieldURI = EWS.UnindexedFieldURIType.itemSubject
                                 },
                                 FieldURIOrConstant = new EWS.FieldURIOrConstantType {
                                     Item = new EWS.ConstantValueType {
                                        Value = subject
                                     }
                                 }
                            }
                        }
                    }
                }
            };

            using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                // Execute the request
                EWS.FindItemResponseType findItemResponse = esb.FindItem(findItemType);

                // Grab the response...
                EWS.ResponseMessageType[] responseArray = findItemResponse.ResponseMessages.Items;
                if (responseArray != null && responseArray.Length > 0) {
                    EWS.ResponseMessageType rmt = responseArray[0];
                    if (rmt.ResponseClass == EWS.ResponseClassType.Success) {
                        EWS.FindItemResponseMessageType firmt = (EWS.FindItemResponseMessageType)rmt;
                        EWS.ArrayOfRealItemsType realItemsType = firmt.RootFolder.Item as EWS.ArrayOfRealItemsType;
                        EWS.ItemType[] itemArray = realItemsType.Items;
                        if (itemArray != null && itemArray.Length > 0) {
                            EWS.ItemType it = itemArray[0];
                            itemId = it.ItemId;
                        }
                    } else {
                        throw new EWSException(string.Format("FindBySubjectAndDateSent failed ({0})", rmt.MessageText));
                    }
                }
            }

            // Return the ItemId
            return itemId;
        }
        #endregion

        #region SISA Additional Fields

        /// <summary>
        /// Reads one item's tag and returns null on every failure path. An unsuccessful response,
        /// an empty result, a non-message item or a missing property all end in null. A non-message
        /// item or missing property throws inside the try, and the empty catch swallows it, along
        /// with any exception from the call itself.
        /// </summary>
        public string GetSisaTag(EWS.ItemIdType itemId) {
            string ret = null;
            try {
                // Create a path to the desired extended property (SISAtag)
                EWS.PathToExtendedFieldType pathToSisaTag = new EWS.PathToExtendedFieldType {
                    PropertySetId = sisaGuid.ToString(),
                    PropertyName = sisaPropertyName,
                    PropertyType = EWS.MapiPropertyTypeType.String
                };

                // Create the response shape
                EWS.ItemResponseShapeType responseShape = new EWS.ItemResponseShapeType {
                    BaseShape = EWS.DefaultShapeNamesType.IdOnly,   // Uses only the item id property
                    AdditionalProperties = new EWS.BasePathToElementType[] { 
                        pathToSisaTag 
                    }
                };

                // Identify which item to find
                EWS.GetItemType getItemType = new EWS.GetItemType {
                    ItemIds = new EWS.BaseItemIdType[] { itemId },
                    ItemShape = responseShape
                };

                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    // Execute the request
                    EWS.GetItemResponseType getItemResponse = esb.GetItem(getItemType);

                    // Grab the response...
                    EWS.ResponseMessageType[] responseArray = getItemResponse.ResponseMessages.Items;
                    if (responseArray != null && responseArray.Length > 0) {
                        EWS.ResponseMessageType rmt = responseArray[0];
                        if (rmt.ResponseClass == EWS.ResponseClassType.Success) {
                            EWS.ItemInfoResponseMessageType firmt = (EWS.ItemInfoResponseMessageType)rmt;
                            EWS.ArrayOfRealItemsType realItemsType = firmt.Items;
                            EWS.ItemType[] itemArray = realItemsType.Items;
                            if (itemArray != null && itemArray.Length > 0) {
                                EWS.MessageType it = itemArray[0] as EWS.MessageType;
                                // The shape requests no other extended property, so index 0 of
                                // ExtendedProperty is the tag, and its Item holds the string
                                // value.
                                return(string)((EWS.ExtendedPropertyType)it.ExtendedProperty.GetValue(0)).Item;
                            }
                        }
                    }
                }
            } catch {
                // failed
            }
            // Reached only on failure paths, because ret is never reassigned and success returns
            // from inside the loop body.
            return ret;
        }

        /// <summary>
        /// Sets or overwrites the tag on an existing item with one UpdateItem call. The
        /// SetItemField pairs the property path with a MessageType that carries the same path and
        /// the new value, which is how EWS learns which field to take from the item.
        /// </summary>
        public void SetSisaTag(EWS.ItemIdType itemId, string sisaTag) {
            // Create a path to the desired extended property (SISAtag)
            EWS.PathToExtendedFieldType pathToSisaTag = new EWS.PathToExtendedFieldType {
                PropertySetId = sisaGuid.ToString(),
                PropertyName = sisaPropertyName,
                PropertyType = EWS.MapiPropertyTypeType.String
            };

            // Create a new extended property to hold new SISAtagHeader value
            EWS.ExtendedPropertyType extendedPropType = new EWS.ExtendedPropertyType {
                ExtendedFieldURI = pathToSisaTag,
                Item = sisaTag
            };

            // Create the updated item
            EWS.MessageType updatedItem = new EWS.MessageType {
                ExtendedProperty = new EWS.ExtendedPropertyType[] { 
                    extendedPropType 
                }
            };

            // Create a SetItemField element and pass the updated item to it
            EWS.SetItemFieldType setSisaTag = new EWS.SetItemFieldType {
                Item = pathToSisaTag,
                Item1 = updatedItem
            };

            // Create an UpdateItem request contatining the necessary information 
            EWS.UpdateItemType updateSisaTag = new EWS.UpdateItemType {
                ItemChanges = new EWS.ItemChangeType[1] { 
                    new EWS.ItemChangeType() { 
                        // The id may include a change key. AutoResolve, set below, lets the server
                        // resolve a conflict instead of rejecting the update, and SaveOnly stores
                        // the change without sending anything.
                        Item = itemId,
                        Updates = new EWS.ItemChangeDescriptionType[1] { 
                            setSisaTag 
                        } 
                    }
                },
                ConflictResolution = EWS.ConflictResolutionType.AutoResolve,
                MessageDisposition = EWS.MessageDispositionType.SaveOnly,
                MessageDispositionSpecified = true
            };

            using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                // Execute the request
                EWS.UpdateItemResponseType updateResp = esb.UpdateItem(updateSisaTag);

                // Outcomes: a first response of NoError returns. Any other code throws with that
                // code's name. An empty response array falls through to the generic unknown-error
                // exception after the binding has been disposed.
                EWS.ArrayOfResponseMessagesType mess = updateResp.ResponseMessages;
                EWS.ResponseMessageType[] arr = mess.Items;
                if (arr.Length > 0) {
                    if (arr[0].ResponseCode == EWS.ResponseCodeType.NoError) {
                        // Success
                        return;
                    } else if (arr[0].ResponseCode != EWS.ResponseCodeType.NoError) {
                        throw new EWSException(string.Format("Failed to update item (Error:{0})", arr[0].ResponseCode.ToString()));
                    }
                }
            }

            // Error case
            throw new EWSException(string.Format("Failed to update item (Unknown error)"));
        }
        #endregion

        #region Update Item Data

        /// <summary>
        /// Replaces an item's MIME content and sets its tag in one ItemChange holding two
        /// SetItemField updates, so both travel in a single UpdateItem request and share one
        /// response.
        /// </summary>
        public void UpdateItemContent(EWS.ItemIdType itemId, byte[] content, string sisaTag) {
            // first convert binary content into an BinaryContent object
            EWS.PathToUnindexedFieldType pthToBinaryContent = new EWS.PathToUnindexedFieldType {
                FieldURI = EWS.UnindexedFieldURIType.itemMimeContent
            };
            // The raw bytes are base64-encoded for the MIME content element. CharacterSet is fixed
            // at UTF-8 whatever encoding the bytes actually use.
            EWS.MimeContentType bdContent = new EWS.MimeContentType {
                CharacterSet = "UTF-8",
                Value = System.Convert.ToBase64String(content)
            };
            
            // Create a path to the desired extended property (SISAtag)
            EWS.PathToExtendedFieldType pathToSisaTag = new EWS.PathToExtendedFieldType {
                PropertySetId = sisaGuid.ToString(),
                PropertyName = sisaPropertyName,
                PropertyType = EWS.MapiPropertyTypeType.String
            };

            // Create a new extended property to hold new SISAtagHeader value
            EWS.ExtendedPropertyType extendedPropType = new EWS.ExtendedPropertyType {
                ExtendedFieldURI = pathToSisaTag,
                Item = sisaTag
            };

            // This item carries the new MIME content. The first SetItemField names itemMimeContent
            // as the field to take from it.
            EWS.MessageType updatedItem = new EWS.MessageType {
                MimeContent = bdContent,
                IsRead = true
            };

            EWS.SetItemFieldType sitBinaryContentProp = new EWS.SetItemFieldType();
            sitBinaryContentProp.Item = pthToBinaryContent; //the path to the 'BinaryContent' property
            sitBinaryContentProp.Item1 = updatedItem;

            // Create a SetItemField element and pass the updated item to it
            EWS.SetItemFieldType setSisaTag = new EWS.SetItemFieldType {
                Item = pathToSisaTag,
                Item1 = new EWS.ItemType() {
                    ExtendedProperty = new EWS.ExtendedPropertyType[] {
                    extendedPropType
                } }
            };

            // Create an UpdateItem request contatining the necessary information 
            EWS.UpdateItemType uitRequest = new EWS.UpdateItemType {
                ItemChanges = new EWS.ItemChangeType[1] { 
                    new EWS.ItemChangeType() { 
                        // The update order is MIME content first, then the tag.
                        Item = itemId,
                        Updates = new EWS.ItemChangeDescriptionType[2] { 
                            sitBinaryContentProp,
                            setSisaTag
                        } 
                    }
                },
                ConflictResolution = EWS.ConflictResolutionType.AutoResolve,
                MessageDisposition = EWS.MessageDispositionType.SaveOnly,
                MessageDispositionSpecified = true
            };

            // Response handling is the same as in SetSisaTag: NoError returns, another code throws
            // with its name, and an empty array ends in the unknown-error exception.
            using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                // Execute the request
                EWS.UpdateItemResponseType updateResp = esb.UpdateItem(uitRequest);

                EWS.ArrayOfResponseMessagesType mess = updateResp.ResponseMessages;
                EWS.ResponseMessageType[] arr = mess.Items;
                if (arr.Length > 0) {
                    if (arr[0].ResponseCode == EWS.ResponseCodeType.NoError) {
                        // Success
                        return;
                    } else if (arr[0].ResponseCode != EWS.ResponseCodeType.NoError) {
                        throw new EWSException(string.Format("Failed to update item (Error:{0})", arr[0].ResponseCode.ToString()));
                    }
                }
            }

            // Error case
            throw new EWSException(string.Format("Failed to update item (Unknown error)"));
        }

        /// <summary>
        /// Same as the tag overload but without the tag update. Only the MIME content is replaced,
        /// and this request does not touch any existing tag.
        /// </summary>
        public void UpdateItemContent(EWS.ItemIdType itemId, byte[] content) {
            // first convert binary content into an BinaryContent object
            EWS.MimeContentType bdContent = new EWS.MimeContentType {
                CharacterSet = "UTF-8",
                Value = System.Convert.ToBase64String(content)
            };

            EWS.MessageType updatedItem = new EWS.MessageType {
                MimeContent = bdContent,
                IsRead = true
            };

            // second, prepare a path to the 'BinaryContent' property
            EWS.PathToUnindexedFieldType pthToBinaryContent = new EWS.PathToUnindexedFieldType();
            pthToBinaryContent.FieldURI = EWS.UnindexedFieldURIType.itemMimeContent;

            // At last, create a SetItemField which will describe what we need to against what and pass the updated item to it
            EWS.SetItemFieldType sitBinaryContentProp = new EWS.SetItemFieldType();
            sitBinaryContentProp.Item = pthToBinaryContent; //the path to the 'BinaryContent' property
            sitBinaryContentProp.Item1 = updatedItem;

            // fifth, create an UpdateItem request contatining the necessary information with everything set up
            EWS.UpdateItemType uitRequest = new EWS.UpdateItemType {
                ItemChanges = new EWS.ItemChangeType[1] { 
                    new EWS.ItemChangeType() { 
                        Item = itemId,
                        Updates = new EWS.ItemChangeDescriptionType[1] { 
                            sitBinaryContentProp 
                        } 
                    }
                },
                ConflictResolution = EWS.ConflictResolutionType.AutoResolve,
                MessageDisposition = EWS.MessageDispositionType.SaveOnly,
                MessageDispositionSpecified = true
            };

            using(EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                // Execute the request
                EWS.UpdateItemResponseType updateResp = esb.UpdateItem(uitRequest);

                EWS.ArrayOfResponseMessagesType mess = updateResp.ResponseMessages;
                EWS.ResponseMessageType[] arr = mess.Items;
                if (arr.Length > 0) {
                    if (arr[0].ResponseCode == EWS.ResponseCodeType.NoError) {
                        // Success
                        return;
                    } else if (arr[0].ResponseCode != EWS.ResponseCodeType.NoError) {
                        throw new EWSException(string.Format("Failed to update item (Error:{0})", arr[0].ResponseCode.ToString()));
                    }
                }
            }

            // Error case
            throw new EWSException(string.Format("Failed to update item (Unknown error)"));
        }

        /// <summary>
        /// Create a new item in a folder with base64 content
        /// </summary>
        public void CreateItemContent(EWS.BaseFolderType folder, byte[] content) {
            // Convenience overload that discards the new item's id. Failures still throw from the
            // overload it calls.
            EWS.ItemIdType itemId = null;
            CreateItemContent(folder, content, out itemId);
        }

        /// <summary>
        /// Create a new item in a folder with base64 content
        /// </summary>
        public void CreateItemContent(EWS.BaseFolderType folder, byte[] content, out EWS.ItemIdType itemId) {
            // The out parameter must be assigned before any normal return. Setting it first also
            // leaves it null on the throw paths.
            itemId = null;

            // first convert binary content into an BinaryContent object
            EWS.MimeContentType bdContent = new EWS.MimeContentType {
                CharacterSet = "UTF-8",
                Value = System.Convert.ToBase64String(content)
            };

            // IsReadSpecified follows the serializer's Specified convention. Without it, the
            // IsRead value would be left out of the request.
            EWS.MessageType item = new EWS.MessageType {
                MimeContent = bdContent,
                IsRead = true,
                IsReadSpecified = true
            };

            // SaveOnly creates the item in the folder without sending it. Only folder.FolderId is
            // used, so the folder passed in must carry its id, as the folders returned by
            // GetFolderByPath and CreateFolder do.
            EWS.CreateItemType createItem = new EWS.CreateItemType {
                MessageDisposition = EWS.MessageDispositionType.SaveOnly,
                MessageDispositionSpecified = true,
                SavedItemFolderId = new EWS.TargetFolderIdType() { Item = folder.FolderId },
                Items = new EWS.NonEmptyArrayOfAllItemsType {
                    Items = new EWS.ItemType[1] { 
                        item 
                    }
                }
            };

            using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                EWS.CreateItemResponseType createItemResponse = esb.CreateItem(createItem);

                EWS.ArrayOfResponseMessagesType mess = createItemResponse.ResponseMessages;
                EWS.ResponseMessageType[] arr = mess.Items;
                if (arr.Length > 0) {
                    // On NoError, a copy of the returned id and change key is handed back so later
                    // calls such as SetSisaTag or UpdateItemContent can target the new item.
                    if (arr[0].ResponseCode == EWS.ResponseCodeType.NoError) {
                        // Success - return the ItemID
                        EWS.ItemInfoResponseMessageType m = (EWS.ItemInfoResponseMessageType)createItemResponse.ResponseMessages.Items[0];
                        itemId = new EWS.ItemIdType();
                        itemId.Id = m.Items.Items[0].ItemId.Id;
                        itemId.ChangeKey = m.Items.Items[0].ItemId.ChangeKey;
                        return;
                    } else if (arr[0].ResponseCode != EWS.ResponseCodeType.NoError) {
                        throw new EWSException(string.Format("Failed to create item (Error:{0})", arr[0].ResponseCode.ToString()));
                    }
                }
            }

            // Error case
            throw new EWSException(string.Format("Failed to create item (Unknown error)"));
        }

        /// <summary>
        /// Create a new item in a distinguished folder with base 64 content
        /// </summary>
        public void CreateItemContent(EWS.DistinguishedFolderIdType folder, byte[] content) {
            // The cast selects the string overload, so the item is created without a tag.
            CreateItemContent(folder, content, (string)null);
        }

        /// <summary>
        /// Create a new item in a distinguished folder with base 64 content and sisaTag
        /// </summary>
        public void CreateItemContent(EWS.DistinguishedFolderIdType folder, byte[] content, string sisaTag) {
            EWS.ItemIdType itemId = null;
            CreateItemContent(folder, content, sisaTag, out itemId);
        }

        /// <summary>
        /// Create a new item in a distinguished folder with base 64 content
        /// </summary>
        public void CreateItemContent(EWS.DistinguishedFolderIdType folder, byte[] content, out EWS.ItemIdType itemId) {
            // Passing null as the tag creates the item with only the integer property and no tag.
            CreateItemContent(folder, content, null, out itemId);
        }

        /// <summary>
        /// Create a new item in a distinguished folder with base 64 content and sisaTag
        /// </summary>
        public void CreateItemContent(EWS.DistinguishedFolderIdType folder, byte[] content, string sisaTag, out EWS.ItemIdType itemId) {
            // Creates an item from raw MIME bytes in a distinguished folder, resolved in the
            // impersonated mailbox when EmailAddress is set. It stores the tag when one is given,
            // always sets the integer property tagged 0x0E07 to 0, and returns the new id through
            // itemId.
            itemId = null;

            // first convert binary content into an BinaryContent object
            EWS.MimeContentType bdContent = new EWS.MimeContentType();
            bdContent.CharacterSet = "UTF-8";
            bdContent.Value = System.Convert.ToBase64String(content);

            // Create a path to the desired extended property (SISAtag)
            EWS.PathToExtendedFieldType pathToSisaTag = new EWS.PathToExtendedFieldType();
            pathToSisaTag.PropertySetId = sisaGuid.ToString();
            pathToSisaTag.PropertyName = sisaPropertyName;
            pathToSisaTag.PropertyType = EWS.MapiPropertyTypeType.String;

            // Create a new extended property to hold new SISAtagHeader value
            EWS.ExtendedPropertyType extendedPropType = new EWS.ExtendedPropertyType();
            extendedPropType.ExtendedFieldURI = pathToSisaTag;
            extendedPropType.Item = sisaTag;

            // Create a path to a flag that this item is NOT an invite
            EWS.ExtendedPropertyType isNotInvite = new EWS.ExtendedPropertyType();
            // This property is addressed by a numeric property tag rather than by a property set
            // and name. Its value is passed as the string 0 with type Integer.
            EWS.PathToExtendedFieldType pathToIsInvite = new EWS.PathToExtendedFieldType();
            pathToIsInvite.PropertyType = EWS.MapiPropertyTypeType.Integer;
            pathToIsInvite.PropertyTag = "0x0E07";
            isNotInvite.ExtendedFieldURI = pathToIsInvite;
            isNotInvite.Item = "0";

            // Create the message...
            EWS.MessageType item = new EWS.MessageType();
            item.MimeContent = bdContent;
            item.IsRead = true;
            item.IsReadSpecified = true;
            // With a tag, the array holds the tag at index 0 and the integer property at index 1.
            // Without a tag, it holds only the integer property.
            if (sisaTag != null) {
                item.ExtendedProperty = new EWS.ExtendedPropertyType[2];
                item.ExtendedProperty[0] = extendedPropType;        //store the SISAtagHeader
                item.ExtendedProperty[1] = isNotInvite;             //and the false meeting inivitation flag
            } else {
                item.ExtendedProperty = new EWS.ExtendedPropertyType[] { isNotInvite };
            }

            // Create the Create request...
            EWS.CreateItemType createItem = new EWS.CreateItemType();
            createItem.MessageDisposition = EWS.MessageDispositionType.SaveOnly;
            createItem.MessageDispositionSpecified = true;
            createItem.SavedItemFolderId = new EWS.TargetFolderIdType();
            // The distinguished folder id is placed directly into the target folder, so no
            // separate lookup of the folder is needed.
            createItem.SavedItemFolderId.Item = folder;
            createItem.Items = new EWS.NonEmptyArrayOfAllItemsType();
            createItem.Items.Items = new EWS.ItemType[1];
            createItem.Items.Items[0] = item;

            using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                EWS.CreateItemResponseType createItemResponse = esb.CreateItem(createItem);

                EWS.ArrayOfResponseMessagesType mess = createItemResponse.ResponseMessages;
                EWS.ResponseMessageType[] arr = mess.Items;
                // Response handling matches the other create overload: NoError copies out the id,
                // another code throws with its name, and an empty array ends in the unknown-error
                // exception.
                if (arr.Length > 0) {
                    if (arr[0].ResponseCode == EWS.ResponseCodeType.NoError) {
                        // Success - return the ItemID
                        EWS.ItemInfoResponseMessageType m = (EWS.ItemInfoResponseMessageType)createItemResponse.ResponseMessages.Items[0];
                        itemId = new EWS.ItemIdType();
                        itemId.Id = m.Items.Items[0].ItemId.Id;
                        itemId.ChangeKey = m.Items.Items[0].ItemId.ChangeKey;
                        return;
                    } else if (arr[0].ResponseCode != EWS.ResponseCodeType.NoError) {
                        throw new EWSException(string.Format("Failed to create item (Error:{0})", arr[0].ResponseCode.ToString()));
                    }
                }
            }

            // Error case
            throw new EWSException(string.Format("Failed to create item (Unknown error)"));
        }
        #endregion


        #region Folder methods

        /// <summary>
        /// Walks a slash-separated path of display names from the mailbox's message root, creating
        /// any missing folder along the way, and returns the last folder. For example, Inbox stays
        /// Inbox and gives one element, while /A/B becomes A/B and gives A, then B searched under
        /// A's id.
        /// </summary>
        public EWS.BaseFolderType GetFolderByPath(string folderPath) {
            EWS.BaseFolderType folder = null;
            // For a path with no slash, this prepend and the strip below cancel out. Only a
            // leading slash actually gets removed.
            if (folderPath.IndexOf("/")==-1)
                folderPath = folderPath.Insert(0, "/");

            //strip off leading slash
            if (folderPath.Substring(0, 1).CompareTo("/") == 0)
                folderPath = folderPath.Substring(1);

            // Empty segments are kept, so a trailing or doubled slash, or an empty path, yields an
            // empty name that is passed on to GetFolder like any other segment.
            string[] folderElements = folderPath.Split('/');

            string parentFolderId = null;

            try {
                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    // Each step needs the previous folder's id, so segments are resolved strictly
                    // in order. That costs one FindFolder round trip per segment, plus a
                    // CreateFolder and a second lookup for each missing one.
                    for (int i = 0; i < folderElements.GetLength(0); i++) {
                        //If this is the first loop and the parent folder ID is not set,
                        //find the root folder and use that as the folder ID
                        if (null == parentFolderId) {
                            // The root id is fetched only once, before the first segment; later
                            // iterations already hold a parent id.
                            parentFolderId = GetRootFolderId();
                        }

                        folder = GetFolder(parentFolderId, folderElements[i]);

                        parentFolderId = folder.FolderId.Id;
                    }
                }
            } catch (Exception ex) {
                // Only the inner message survives in the new EWSException, so nested failures read
                // as GetFolderByPath failed, then GetFolder failed, then the innermost text.
                throw new EWSException(string.Format("GetFolderByPath failed ({0})", ex.Message));
            }
            // Split always yields at least one element, so a normal return always carries a
            // folder.
            return folder;
        }
        /// <summary>
        /// Look for folder given name and parent ID.  
        /// If not found, create it as a child of the parent folder ID.
        /// </summary>
        /// <returns></returns>
        private EWS.BaseFolderType GetFolder(string parentFolderId, string folderName) {
            // Builds a shallow FindFolder under the parent that matches the display name with
            // FullString containment and IgnoreCase, which amounts to a case-insensitive
            // whole-name match among direct children only.
            EWS.FolderIdType[] folderIdArray = new EWS.FolderIdType[1];
            folderIdArray[0] = new EWS.FolderIdType();
            folderIdArray[0].Id = parentFolderId;

            EWS.FolderResponseShapeType folderShape = new EWS.FolderResponseShapeType();
            folderShape.BaseShape = EWS.DefaultShapeNamesType.AllProperties;

            EWS.PathToUnindexedFieldType pathToElement = new EWS.PathToUnindexedFieldType();
            pathToElement.FieldURI = EWS.UnindexedFieldURIType.folderDisplayName;

            EWS.ConstantValueType containsTypeConstant = new EWS.ConstantValueType();
            containsTypeConstant.Value = folderName;

            EWS.FieldURIOrConstantType fieldURIOrConstant = new EWS.FieldURIOrConstantType();
            fieldURIOrConstant.Item = containsTypeConstant;

            EWS.ContainsExpressionType containsExpr = new EWS.ContainsExpressionType();
            containsExpr.Constant = containsTypeConstant;
            containsExpr.Item = pathToElement;
            containsExpr.ContainmentComparison = EWS.ContainmentComparisonType.IgnoreCase;
            containsExpr.ContainmentComparisonSpecified = true;
            containsExpr.ContainmentMode = EWS.ContainmentModeType.FullString;
            containsExpr.ContainmentModeSpecified = true;

            EWS.RestrictionType restrictionType = new EWS.RestrictionType();
            restrictionType.Item = containsExpr;

            EWS.FindFolderType findFolder = new EWS.FindFolderType();
            findFolder.Traversal = EWS.FolderQueryTraversalType.Shallow;
            findFolder.ParentFolderIds = folderIdArray;
            findFolder.FolderShape = folderShape;
            findFolder.Restriction = restrictionType;

            try {
                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    EWS.FindFolderResponseType findFolderResponse = esb.FindFolder(findFolder);
                    // Only the first response message is read. A non-success class becomes an
                    // exception that the catch below wraps.
                    EWS.ResponseMessageType rmt = findFolderResponse.ResponseMessages.Items[0];
                    if (rmt.ResponseClass != EWS.ResponseClassType.Success)
                        throw (new Exception(rmt.MessageText));

                    EWS.BaseFolderType[] folders = ((EWS.FindFolderResponseMessageType)findFolderResponse.ResponseMessages.Items[0]).RootFolder.Folders;
                    // Several folders can match when names differ only in case, and the first one
                    // returned is used. When none matches, CreateFolder makes the folder and calls
                    // back into this method to fetch it, so the two methods recurse until the
                    // lookup finds the folder or an exception ends the chain.
                    if (folders.GetLength(0) > 0)
                        return folders[0];
                    else //if we don't find the folder, create a new one 
                        return CreateFolder(folderName, parentFolderId);
                }
            } catch(Exception ex) {
                // Exceptions from CreateFolder arrive here too and are wrapped once more, nesting
                // their messages.
                throw new EWSException(string.Format("GetFolder failed ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Fetches the msgfolderroot distinguished folder and returns its id string, which
        /// GetFolderByPath uses as the first parent. Test also calls it to check connectivity.
        /// </summary>
        private string GetRootFolderId() {
            EWS.DistinguishedFolderIdType[] folderIdArray = new EWS.DistinguishedFolderIdType[1];
            folderIdArray[0] = new EWS.DistinguishedFolderIdType();
            folderIdArray[0].Id = EWS.DistinguishedFolderIdNameType.msgfolderroot;

            EWS.FolderResponseShapeType folderShape = new EWS.FolderResponseShapeType();
            folderShape.BaseShape = EWS.DefaultShapeNamesType.AllProperties;

            EWS.GetFolderType getFolderRequest = new EWS.GetFolderType();
            getFolderRequest.FolderIds = folderIdArray;
            getFolderRequest.FolderShape = folderShape;
            try {
                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    EWS.GetFolderResponseType response = esb.GetFolder(getFolderRequest);
                    EWS.FolderInfoResponseMessageType folderInfoType = (EWS.FolderInfoResponseMessageType)response.ResponseMessages.Items[0];
                    if (folderInfoType.ResponseClass == EWS.ResponseClassType.Success)
                        return ((EWS.FolderInfoResponseMessageType)response.ResponseMessages.Items[0]).Folders[0].FolderId.Id;
                    else
                        throw new Exception(folderInfoType.MessageText);
                }
            } catch (Exception ex) {
                // Both a non-success response and any transport or cast failure end up here as a
                // single EWSException type.
                throw new EWSException(string.Format("Failed to get root folder id ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Create a new folder at a specified path
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="parentFolderId"></param>
        /// <returns></returns>
        public EWS.BaseFolderType CreateFolder(string folderName, string parentFolderId) {
            // Creates one folder with the given display name under the parent id. It then looks
            // the folder up again through GetFolder, so the caller gets the server's folder object
            // with all properties and its id.
            EWS.FolderType newFolder = new EWS.FolderType();
            newFolder.DisplayName = folderName;

            EWS.FolderIdType folderId = new EWS.FolderIdType();
            folderId.Id = parentFolderId;

            EWS.TargetFolderIdType parentFolder = new EWS.TargetFolderIdType();
            parentFolder.Item = folderId;

            EWS.CreateFolderType folderCreate = new EWS.CreateFolderType {
                Folders = new EWS.FolderType[1] { newFolder },
                ParentFolderId = parentFolder
            };

            try {
                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    // Create the folder
                    EWS.CreateFolderResponseType folderCreateResponse = esb.CreateFolder(folderCreate);
                    EWS.ResponseMessageType[] rmta = folderCreateResponse.ResponseMessages.Items;

                    if (rmta != null && rmta.Length > 0) {
                        // A non-success class on the first response aborts before the lookup, and
                        // the message text becomes part of the wrapped exception.
                        if (((EWS.FolderInfoResponseMessageType)rmta[0]).ResponseClass != EWS.ResponseClassType.Success)
                            throw (new Exception(((EWS.FolderInfoResponseMessageType)rmta[0]).MessageText));

                        // Find the folder we just created and return it
                        return GetFolder(parentFolderId, folderName);
                    } else {
                        // A missing or empty response array is treated as failure.
                        throw (new Exception("ResponseMessageType is null"));
                    }
                }
            }
            catch (Exception ex) {
                throw new EWSException(string.Format("Failed to create folder '{0}'. ({1})", folderName, ex.Message));
            }
        }
        #endregion

        #region Send Message Methods

        /// <summary>
        /// Create an email draft message
        /// </summary>
        /// <returns></returns>
        private void CreateDraftMessage(string from, List<string> to, List<string> cc, List<string> bcc, string subject, string plainBody, out EWS.ItemIdType itemId) {
            // Builds a plain-text IPM.Note, saves it in the Drafts folder and returns its id,
            // which SendItem then adds attachments to and sends.
            try {
                EWS.MessageType message = new EWS.MessageType {
                    Subject = subject,
                    Body = new EWS.BodyType { BodyType1 = EWS.BodyTypeType.Text, Value = plainBody },
                    ItemClass = "IPM.Note",
                    From = new EWS.SingleRecipientType { Item = new EWS.EmailAddressType { }}
                };

                // The display name and the address for each party come from SMTP.GetEmailName and
                // SMTP.GetEmailAddress applied to the same input string.
                message.From.Item.Name = SMTP.GetEmailName(from);
                message.From.Item.EmailAddress = SMTP.GetEmailAddress(from);

                // An empty list leaves that recipient array null, so the element is left out of
                // the request. A null list throws here and is rethrown below as a draft failure.
                if (to.Count > 0) {
                    message.ToRecipients = new EWS.EmailAddressType[to.Count];
                    for (int i = 0; i < message.ToRecipients.Length; i++) {
                        message.ToRecipients[i] = new EWS.EmailAddressType {
                            Name = SMTP.GetEmailName(to[i]),
                            EmailAddress = SMTP.GetEmailAddress(to[i])
                        };
                    }
                }
                if (cc.Count > 0) {
                    message.CcRecipients = new EWS.EmailAddressType[cc.Count];
                    for (int i = 0; i < message.CcRecipients.Length; i++) {
                        message.CcRecipients[i] = new EWS.EmailAddressType {
                            Name = SMTP.GetEmailName(cc[i]),
                            EmailAddress = SMTP.GetEmailAddress(cc[i])
                        };
                    }
                }
                if (bcc.Count > 0) {
                    message.BccRecipients = new EWS.EmailAddressType[bcc.Count];
                    for (int i = 0; i < message.BccRecipients.Length; i++) {
                        message.BccRecipients[i] = new EWS.EmailAddressType {
                            Name = SMTP.GetEmailName(bcc[i]),
                            EmailAddress = SMTP.GetEmailAddress(bcc[i])
                        };
                    }
                }

                // Sensitivity is always sent as Normal, whatever the input.
                message.Sensitivity = EWS.SensitivityChoicesType.Normal;

                EWS.CreateItemType createItemType = new EWS.CreateItemType {
                    MessageDisposition = EWS.MessageDispositionType.SaveOnly,
                    MessageDispositionSpecified = true,
                    SavedItemFolderId = new EWS.TargetFolderIdType() {
                        Item = new EWS.DistinguishedFolderIdType { 
                            Id = EWS.DistinguishedFolderIdNameType.drafts 
                        }
                    },
                    Items = new EWS.NonEmptyArrayOfAllItemsType {
                        Items = new EWS.ItemType[1] { 
                            message 
                        }
                    }
                };

                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    // Create the new message. 
                    EWS.CreateItemResponseType createItemResponse = esb.CreateItem(createItemType);

                    // Check the overall response and retrieve the new item's ItemId.
                    if (createItemResponse.ResponseMessages.Items[0].ResponseClass == EWS.ResponseClassType.Error)
                        throw (new Exception(createItemResponse.ResponseMessages.Items[0].MessageText));

                    //The message saved to the drafts folder. Let's store the itemId of the message.
                    EWS.ItemInfoResponseMessageType firstMessage = createItemResponse.ResponseMessages.Items[0] as EWS.ItemInfoResponseMessageType;
                    // Only the Error class throws above, so a Warning response still goes on to
                    // read the item id. The id and change key are copied into a new id object.
                    itemId = new EWS.ItemIdType();
                    itemId.Id = firstMessage.Items.Items[0].ItemId.Id.ToString();
                    itemId.ChangeKey = firstMessage.Items.Items[0].ItemId.ChangeKey.ToString();
                }
            } catch (Exception ex) {
                throw new EWSException(string.Format("Failed to create draft message. ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Create an attachment for the email
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="content"></param>
        /// <param name="parentItemId"></param>
        /// <returns></returns>
        private void CreateAttachment(string fileName, byte[] content, EWS.ItemIdType parentItemId, out EWS.ItemIdType itemId) {
            // Adds one file attachment to the parent item. It returns, through itemId, the
            // parent's id together with its updated change key.
            try {
                // Define the item attachment
                EWS.FileAttachmentType file = new EWS.FileAttachmentType();
                // Content holds the raw bytes; the serializer base64-encodes byte arrays itself,
                // unlike the MIME content elsewhere, which is encoded by hand.
                file.Content = content;
                file.Name = fileName;

                EWS.CreateAttachmentType createFileAttachmentType = new EWS.CreateAttachmentType();

                // Identify the parent item.
                createFileAttachmentType.Attachments = new EWS.AttachmentType[1];
                createFileAttachmentType.Attachments[0] = file;
                createFileAttachmentType.ParentItemId = parentItemId;

                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    // Create the attachment request
                    EWS.CreateAttachmentResponseType createAttachmentResponse = esb.CreateAttachment(createFileAttachmentType);

                    //Check the overall response and retrieve the attachment ID of the file attachment
                    if (createAttachmentResponse.ResponseMessages.Items[0].ResponseClass == EWS.ResponseClassType.Error)
                        throw (new Exception(createAttachmentResponse.ResponseMessages.Items[0].MessageText));

                    EWS.AttachmentInfoResponseMessageType firstMessage = createAttachmentResponse.ResponseMessages.Items[0] as EWS.AttachmentInfoResponseMessageType;
                    itemId = new EWS.ItemIdType();
                    // Creating an attachment changes the parent item's change key. The returned
                    // RootItemId and RootItemChangeKey must therefore replace the old id before
                    // the next attachment or the send.
                    itemId.Id = firstMessage.Attachments[0].AttachmentId.RootItemId.ToString();
                    itemId.ChangeKey = firstMessage.Attachments[0].AttachmentId.RootItemChangeKey.ToString();
                }
            } catch (Exception ex) {
                throw new EWSException(string.Format("Failed to create attachment '{0}'. ({1})", fileName, ex.Message));
            }
        }

        /// <summary>
        /// Send an item
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="cc"></param>
        /// <param name="bcc"></param>
        /// <param name="subject"></param>
        /// <param name="plainBody"></param>
        /// <param name="attachments"></param>
        public void SendItem(string from, List<string> to, List<string> cc, List<string> bcc, string subject, string plainBody, List<KeyValuePair<string, byte[]>> attachments) {
            // Order matters: the draft is created first, then each attachment is added using the
            // id returned by the previous call, and only then is the item sent and a copy saved to
            // Sent Items.
            try {
                EWS.ItemIdType itemId = null;
                CreateDraftMessage(from, to, cc, bcc, subject, plainBody, out itemId);

                foreach (KeyValuePair<string, byte[]> kvp in attachments) {
                    // itemId is both input and output here, so each call starts from the latest
                    // change key. With an empty list, the draft's own id is sent. A null list
                    // throws and is wrapped as a send failure.
                    CreateAttachment(kvp.Key, kvp.Value, itemId, out itemId);
                }

                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    EWS.SendItemType sendItemRequest = new EWS.SendItemType();
                    sendItemRequest.ItemIds = new EWS.BaseItemIdType[1];
                    sendItemRequest.SavedItemFolderId = new EWS.TargetFolderIdType();
                    EWS.DistinguishedFolderIdType sentItems = new EWS.DistinguishedFolderIdType();
                    sentItems.Id = EWS.DistinguishedFolderIdNameType.sentitems;
                    sendItemRequest.SavedItemFolderId.Item = sentItems;
                    // SaveItemToFolder together with the sentitems target keeps a copy of the sent
                    // message in that folder.
                    sendItemRequest.SaveItemToFolder = true;

                    //Add the ItemId of the item to send.
                    sendItemRequest.ItemIds[0] = itemId;

                    EWS.SendItemResponseType sendItemResponse = esb.SendItem(sendItemRequest);
                    // Only the Error class is treated as failure; a Warning response counts as
                    // sent.
                    if (sendItemResponse.ResponseMessages.Items[0].ResponseClass == EWS.ResponseClassType.Error)
                        throw (new Exception(sendItemResponse.ResponseMessages.Items[0].MessageText));
                }
            } catch (Exception ex) {
                // Any failure after the draft has been created leaves the draft in Drafts, because
                // nothing in this method removes it.
                throw new EWSException(string.Format("Failed to send email. ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Get the list of items in the Sent Items folder
        /// </summary>
        /// <returns></returns>
        public List<EWS.ItemIdType> GetSentItemsList() {
            // Returns the ids of items directly in Sent Items (Shallow), as delivered in one
            // FindItem response. No paging request is made, and an empty folder gives an empty
            // list.
            List<EWS.ItemIdType> ret = new List<EWS.ItemIdType>();

            try {
                EWS.DistinguishedFolderIdType sentItems = new EWS.DistinguishedFolderIdType {
                    Id = EWS.DistinguishedFolderIdNameType.sentitems
                };

                EWS.ItemResponseShapeType itemShape = new EWS.ItemResponseShapeType {
                    BaseShape = EWS.DefaultShapeNamesType.IdOnly    // Uses only the item id property
                };

                EWS.FindItemType findItemType = new EWS.FindItemType {
                    ParentFolderIds = new EWS.BaseFolderIdType[] { 
                        sentItems 
                    },
                    Traversal = EWS.ItemQueryTraversalType.Shallow,
                    ItemShape = itemShape
                };

                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    // Execute the request
                    EWS.FindItemResponseType findItemResponse = esb.FindItem(findItemType);

                    // Grab the response...
                    EWS.ResponseMessageType[] responseArray = findItemResponse.ResponseMessages.Items;
                    if (responseArray != null && responseArray.Length > 0) {
                        EWS.ResponseMessageType rmt = responseArray[0];
                        if (rmt.ResponseClass == EWS.ResponseClassType.Success) {
                            EWS.FindItemResponseMessageType firmt = (EWS.FindItemResponseMessageType)rmt;
                            EWS.ArrayOfRealItemsType realItemsType = firmt.RootFolder.Item as EWS.ArrayOfRealItemsType;
                            EWS.ItemType[] itemArray = realItemsType.Items;
                            if (itemArray != null) {
                                foreach (EWS.ItemType it in itemArray) {
                                    ret.Add(it.ItemId);
                                }
                            }
                        } else {
                            throw new EWSException(string.Format("GetSentItemsList failed ({0})", rmt.MessageText));
                        }
                    }
                }

                return ret;
            } catch (Exception ex) {
                // An EWSException thrown inside for a failed response is caught here as well and
                // wrapped again with its message.
                throw new EWSException(string.Format("Failed to send email. ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Get the TO and CC recipients of an item
        /// </summary>
        /// <param name="it"></param>
        /// <returns></returns>
        public List<string> GetToAndCc(EWS.ItemIdType it) {
            // Fetches the item with the Default shape and returns To recipients followed by Cc
            // recipients. Each entry is the quoted name followed by the address in angle brackets,
            // so name Ann and address a give "Ann" <a>.
            List<string> ret = new List<string>();
            try {
                EWS.ItemResponseShapeType itemShape = new EWS.ItemResponseShapeType {
                    BaseShape = EWS.DefaultShapeNamesType.Default   // Get everything
                };

                EWS.GetItemType getItemType = new EWS.GetItemType() {
                    ItemIds = new EWS.BaseItemIdType[1] { it },
                    ItemShape = itemShape
                };

                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    // Execute the request
                    EWS.GetItemResponseType getItemResponse = esb.GetItem(getItemType);

                    // Grab the response...
                    EWS.ResponseMessageType[] responseArray = getItemResponse.ResponseMessages.Items;
                    if (responseArray != null && responseArray.Length > 0) {
                        EWS.ResponseMessageType rmt = responseArray[0];
                        if (rmt.ResponseClass == EWS.ResponseClassType.Success) {
                            EWS.ItemInfoResponseMessageType firmt = (EWS.ItemInfoResponseMessageType)rmt;
                            EWS.ArrayOfRealItemsType realItemsType = firmt.Items;
                            EWS.ItemType[] itemArray = realItemsType.Items;
                            if (itemArray != null && itemArray.Length > 0) {
                                EWS.MessageType m = itemArray[0] as EWS.MessageType;
                                // Either recipient array may be absent; a null array simply adds
                                // nothing to the result.
                                if (m.ToRecipients != null) {
                                    foreach (EWS.EmailAddressType ea in m.ToRecipients) {
                                        ret.Add(string.Format("\"{0}\" <{1}>", ea.Name, ea.EmailAddress));
                                    }
                                }

                                if (m.CcRecipients != null) {
                                    foreach (EWS.EmailAddressType ea in m.CcRecipients) {
                                        ret.Add(string.Format("\"{0}\" <{1}>", ea.Name, ea.EmailAddress));
                                    }
                                }
                            }
                        } else {
                            throw new EWSException(string.Format("GetToAndCc failed ({0})", rmt.MessageText));
                        }
                    }
                }

                return ret;
            } catch (Exception ex) {
                throw new EWSException(string.Format("Failed to get to/cc email. ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Get the BCC recipients of an item
        /// </summary>
        /// <param name="it"></param>
        /// <returns></returns>
        public List<string> GetBcc(EWS.ItemIdType it) {
            // Same request and formatting as GetToAndCc, but only BccRecipients are read. A null
            // array gives an empty list.
            List<string> ret = new List<string>();
            try {
                EWS.ItemResponseShapeType itemShape = new EWS.ItemResponseShapeType {
                    BaseShape = EWS.DefaultShapeNamesType.Default   // Get everything
                };

                EWS.GetItemType getItemType = new EWS.GetItemType() {
                    ItemIds = new EWS.BaseItemIdType[1] { it },
                    ItemShape = itemShape
                };

                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    // Execute the request
                    EWS.GetItemResponseType getItemResponse = esb.GetItem(getItemType);

                    // Grab the response...
                    EWS.ResponseMessageType[] responseArray = getItemResponse.ResponseMessages.Items;
                    if (responseArray != null && responseArray.Length > 0) {
                        EWS.ResponseMessageType rmt = responseArray[0];
                        if (rmt.ResponseClass == EWS.ResponseClassType.Success) {
                            EWS.ItemInfoResponseMessageType firmt = (EWS.ItemInfoResponseMessageType)rmt;
                            EWS.ArrayOfRealItemsType realItemsType = firmt.Items;
                            EWS.ItemType[] itemArray = realItemsType.Items;
                            if (itemArray != null && itemArray.Length > 0) {
                                EWS.MessageType m = itemArray[0] as EWS.MessageType;
                                if (m.BccRecipients != null) {
                                    foreach (EWS.EmailAddressType ea in m.BccRecipients) {
                                        ret.Add(string.Format("\"{0}\" <{1}>", ea.Name, ea.EmailAddress));
                                    }
                                }
                            }
                        } else {
                            throw new EWSException(string.Format("GetBcc failed ({0})", rmt.MessageText));
                        }
                    }
                }

                return ret;
            } catch (Exception ex) {
                throw new EWSException(string.Format("Failed to get bcc. ({0})", ex.Message));
            }
        }

        /// <summary>
        /// Reports created or updated items in Sent Items since the state passed in, and writes the
        /// new sync state back only when the whole call succeeds. An empty state starts an initial
        /// sync that loops, up to 512 changes per request, until a response has no changes. A
        /// non-empty state makes exactly one request.
        /// </summary>
        public List<EWS.SyncFolderItemsCreateOrUpdateType> SyncSentItemsList(ref string syncState) {
            List<EWS.SyncFolderItemsCreateOrUpdateType> ret = new List<EWS.SyncFolderItemsCreateOrUpdateType>();

            try {
                bool fInitFolderSync = string.IsNullOrEmpty(syncState);
                // newSyncState carries the state between requests of the initial loop, so each
                // request continues where the previous one stopped.
                string newSyncState = syncState;

                // Identify the folder in which changes should be searched for
                EWS.DistinguishedFolderIdType targetSentFolder = new EWS.DistinguishedFolderIdType();
                targetSentFolder.Id = EWS.DistinguishedFolderIdNameType.sentitems;
                EWS.TargetFolderIdType targetFolderParam = new EWS.TargetFolderIdType();
                targetFolderParam.Item = targetSentFolder;

                using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                    do {
                        // Create the SyncFolderItem request object and set the necessary parameters             
                        EWS.SyncFolderItemsType syncFolderItemsRequest = new EWS.SyncFolderItemsType();
                        syncFolderItemsRequest.SyncFolderId = targetFolderParam;
                        syncFolderItemsRequest.ItemShape = new EWS.ItemResponseShapeType();
                        syncFolderItemsRequest.ItemShape.BaseShape = EWS.DefaultShapeNamesType.Default;
                        // Example of an initial sync where the server reports 1100 creations:
                        // requests return 512, 512 and 76 changes, a fourth returns none and ends
                        // the loop, and the result holds 1100 entries.
                        syncFolderItemsRequest.MaxChangesReturned = 512;
                        if (!string.IsNullOrEmpty(newSyncState))
                            syncFolderItemsRequest.SyncState = newSyncState;

                        // Execute the request
                        EWS.SyncFolderItemsResponseType syncFolderItemsResponse = esb.SyncFolderItems(syncFolderItemsRequest);

                        // Retrieve the response
                        EWS.ResponseMessageType[] rmta = syncFolderItemsResponse.ResponseMessages.Items;

                        // Emumerate through the changes, if any
                        if (rmta != null && rmta.Length > 0) {
                            EWS.ResponseMessageType rmt = rmta[0];
                            if (rmt.ResponseClass == EWS.ResponseClassType.Success) {
                                // The state is taken only from a successful response, so a failure
                                // leaves the caller's state unchanged and the sync can be retried
                                // from it.
                                EWS.SyncFolderItemsResponseMessageType sfirm = (EWS.SyncFolderItemsResponseMessageType)rmt;

                                // Save off latest sync state (only if successful)
                                newSyncState = sfirm.SyncState;

                                if (sfirm.Changes.Items != null && sfirm.Changes.Items.Length > 0) {
                                    // Only create-or-update entries are kept. Delete and read-flag
                                    // entries are skipped, but they still advance the saved state.
                                    foreach (object oa_item in sfirm.Changes.Items) {
                                        if (oa_item is EWS.SyncFolderItemsCreateOrUpdateType)
                                            ret.Add((EWS.SyncFolderItemsCreateOrUpdateType)oa_item);
                                    }
                                } else {
                                    // We are done - no more changes
                                    break;
                                }
                            } else {
                                throw new EWSException(string.Format("SyncSentItemsList failed ({0})", rmt.MessageText));
                            }
                        }

                        // On an initial sync, continue to look for all changed items
                    } while (fInitFolderSync);
                }
                // Written back only after the loop finishes. An exception skips this line, so the
                // ref argument keeps its old value.
                syncState = newSyncState;
                return ret;
            } catch (Exception ex) {
                throw new EWSException(string.Format("Failed to send email. ({0})", ex.Message));
            }
        }
        #endregion

        /// <summary>
        /// Test to see if this user can connect to the web service.
        /// </summary>
        /// <returns></returns>
        public bool Test() {
            // Returns true or throws. GetRootFolderId raises EWSException on any failure, so a
            // false result never occurs.
            using (EWS.ExchangeServiceBinding esb = GetServerBinding()) {
                GetRootFolderId();
            }

            return (true);
        }

        /// <summary>
        /// Checks in memory whether any message in items carries the tag id. It reads only
        /// ExtendedProperty index 0, which holds the tag for items from
        /// FindItemsByThreadTopicAndIndex because that request asks for no other extended property.
        /// </summary>
        public bool FindItemBySisaId(EWS.ItemType[] items, string id) {
            foreach (EWS.ItemType i in items) {
                if (i is EWS.MessageType) {
                    if (i.ExtendedProperty != null && i.ExtendedProperty.GetValue(0) != null) {
                        string v = (string)((EWS.ExtendedPropertyType)i.ExtendedProperty.GetValue(0)).Item;
                        // string.Compare here is case-sensitive and culture-aware. An empty stored
                        // tag never matches, even when id is empty.
                        if (!string.IsNullOrEmpty(v) && string.Compare(v, id) == 0) {
                            return (true);
                        }
                    }
                }
            }
            return (false);
        }

        /// <summary>
        /// True when a message item has a non-empty value in its first extended property.
        /// Non-message items, and items whose property array is null, give false.
        /// </summary>
        public bool ItemHasSisaId(EWS.ItemType i) {
            if (i is EWS.MessageType) {
                if (i.ExtendedProperty != null && i.ExtendedProperty.GetValue(0) != null) {
                    string v = (string)((EWS.ExtendedPropertyType)i.ExtendedProperty.GetValue(0)).Item;
                    if (!string.IsNullOrEmpty(v)) {
                        return (true);
                    }
                }
            }
            return (false);
        }

        /// <summary>
        /// Dispose the objects
        /// </summary>
        public void Dispose() {
        }

        /// <summary>
        /// Accept only server certificates that pass the standard validation
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private static bool ValidateServerCertificate(object obj, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors) {
            // Any SSL policy error, such as a name mismatch or an untrusted chain, rejects the
            // connection. This callback is installed process-wide by the constructor, so the rule
            // applies to every HTTPS request through ServicePointManager.
            return errors == SslPolicyErrors.None;
        }
    }
}
