/*
 * Stores business objects from a mobile user session in local storage by passing them to the
 * session's MobileDataProvider. Save checks the runtime type of an arbitrary element and forwards
 * it to a typed helper. A meter is stored before its list of data readings, and each reading is
 * then stored through the single-data helper. Each method logs its start and outcome through
 * MobileLogger and returns false for a null argument or for an exception caught inside its try
 * block.
 */
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public partial class SaveOnLocalDB
    {
        /// <summary>
        /// Returns true when the element was stored or when its type is not handled. Returns false
        /// for a null session or element, a failed save, or a caught exception. Because element is
        /// dynamic, the calls to the typed helpers are bound at run time against the element's
        /// actual type.
        /// </summary>
        public static bool Save(UserSession userSession, dynamic element)
        {
            MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params("Save"));

            try
            {
                if (userSession != null && element != null)
                {

                    bool saved = false;

                    // The comparison is against the exact runtime type, so an instance of a class
                    // derived from one of these four types matches none of them and takes the
                    // unhandled branch.
                    Type elementType = element.GetType();

                    if (elementType == typeof(TaskUsedEquipment))
                    {
                        saved = SaveChangeTaskUsedEquipment(userSession, element);
                    }
                    else if (elementType == typeof(OpTask))
                    {
                        saved = SaveOpTask(userSession, element);
                    }
                    else if (elementType == typeof(OpMeter))
                    {
                        saved = SaveOpMeter(userSession, element);

                        // Readings are stored only after the meter itself was stored, and only
                        // when the list has entries. A meter with a null or empty DataList
                        // succeeds on the meter save alone; with readings, the result becomes that
                        // of the readings save.
                        if (saved)
                        {
                            if (((OpMeter)element).DataList != null && ((OpMeter)element).DataList.Count > 0)
                            {
                                saved = SaveOpMeterData(userSession, element);
                            }
                        }
                    }
                    else if (elementType == typeof(OpData))
                    {
                        saved = SaveOpData(userSession, element);
                    }
                    else
                    {
                        // An unhandled type is logged and reported as success, which skips the
                        // outcome log below.
                        MobileLogger.Log(EventID.Forms.ServiceEVA.InfoWarn, MobileLogger.Params($"With this type {elementType.Name} we do nothing"));

                        return true;
                    }

                    if (saved)
                        MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                    else
                        MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);

                    return saved;
                }

                // Reached when either the session or the element is null; nothing is stored.
                MobileLogger.Log(EventID.Forms.ServiceEVA.InfoWarn, MobileLogger.Params("Element is null"));

                return false;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, ex);
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);

                return false;
            }
        }

        /// <summary>
        /// Stores one task through the session's data provider. A null session or task returns
        /// false after a warning. Any exception thrown by the provider is logged and returned as
        /// false, so callers see true only when SaveTask completed without throwing.
        /// </summary>
        public static bool SaveOpTask(UserSession UserSession, OpTask task)
        {
            MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params(nameof(SaveOpTask)));
            MobileLogger.Log(EventID.Forms.ServiceEVA.Paramaters, MobileLogger.Params(task?.ToString() ?? "<null>"));

            try
            {
                if (UserSession == null || task == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.InfoWarn, MobileLogger.Params($"Element is null"));
                    return false;
                }

                UserSession.MobileDataProvider.SaveTask(task);

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);

                return true;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, ex);
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);

                return false;
            }

        }


        /// <summary>
        /// Follows the same pattern as SaveOpTask, calling SaveMeter for the meter. It does not
        /// walk DataList itself; Save calls SaveOpMeterData for the readings afterwards.
        /// </summary>
        public static bool SaveOpMeter(UserSession userSession, OpMeter meter)
        {

            MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params(nameof(SaveOpMeter)));
            MobileLogger.Log(EventID.Forms.ServiceEVA.Paramaters, MobileLogger.Params(meter?.ToString() ?? "<null>"));

            try
            {
                if (userSession == null || meter == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.InfoWarn, MobileLogger.Params("Element is null"));

                    return false;
                }

                userSession.MobileDataProvider.SaveMeter(meter);

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);

                return true;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, ex);
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);

                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern for a single data reading. It is also the per-item step of
        /// SaveOpMeterData, whose loop relies on this method catching its own exceptions.
        /// </summary>
        public static bool SaveOpData(UserSession userSession, OpData data)
        {
            MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params(nameof(SaveOpData)));
            MobileLogger.Log(EventID.Forms.ServiceEVA.Paramaters, MobileLogger.Params(data?.ToString() ?? "<null>"));

            try
            {
                if (userSession == null || data == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.InfoWarn, MobileLogger.Params("Element is null"));

                    return false;
                }

                userSession.MobileDataProvider.SaveData(data, false);

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);

                return true;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, ex);
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);

                return false;
            }
        }

        /// <summary>
        /// Unlike the other helpers, it checks neither the session nor the meter for null. A null
        /// meter or DataList makes the loop throw, which the catch below turns into false. A null
        /// session makes each SaveOpData call return false, so any non-empty list gives false. An
        /// empty list stores nothing and returns true.
        /// </summary>
        public static bool SaveOpMeterData(UserSession userSession, OpMeter data)
        {
            MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params(nameof(SaveOpMeterData)));

            try
            {
                // Each reading goes through SaveOpData, which logs and returns false on its own
                // failure without throwing. Every reading is attempted, and this returns false
                // if any of them failed or if iterating the list throws.
                bool allSaved = true;
                foreach (var item in data.DataList)
                {
                    if (!SaveOpData(userSession, item))
                        allSaved = false;
                }

                if (allSaved)
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                else
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);

                return allSaved;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, ex);
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);

                return false;
            }
        }
    }
}
