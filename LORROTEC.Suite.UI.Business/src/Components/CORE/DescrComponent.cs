using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    using LORROTEC.Suite.Common;
    using LORROTEC.Suite.UI.Business.Objects;
    using LORROTEC.Suite.UI.Business.Objects.CORE;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Commponent obsługujący pobieranie informacji z Data Dictionary
    /// </summary>
    public class DescrComponent
    {
        /// <summary>
        /// Created on first use and shared by all calls.
        /// </summary>
        private static ResourceManager ResourceManager;
        /// <summary>
        /// Pobierz informację na tematu wybranego dictkey'a w bieżącej kulturze operatora
        /// </summary>
        /// <param name="key">Dict key</param>
        /// <returns>Informacja na temat zadanego klucza</returns>
        public static string GetResource(string key) //find single key
        {
            return GetResource(key, BaseComponent.CultureInfo);
        }
        /// <summary>
        /// Pobierz informację na tematu wybranego dictkey'a w określonej kulturze
        /// </summary>
        /// <param name="key">Dict key</param>
        /// <param name="culture">Kultura</param>
        /// <returns>Informacja na temat zadanego klucza</returns>
        public static string GetResource(string key, CultureInfo culture)
        {
            // A null culture falls back to the application culture, so a null operator culture
            // still gets a translation.
            if (culture == null)
            {
                culture = BaseComponent.CultureInfo;
            }
            string res = string.Empty;

            if (ResourceManager == null)
            {
                ResourceManager = new ResourceManager(typeof(ResourcesText));
            }
            res = ResourceManager.GetString(key, culture);
            // A missing translation returns the key itself, so callers always get a non-empty text
            // when the key is non-empty.
            if (string.IsNullOrEmpty(res))
            {
                res = key;
            }
            return res;
        }

        /// <summary>
        /// Pobierz informację na tematu wybranego dictkey'a w określonej kulturze
        /// </summary>
        /// <param name="key">Dict key</param>
        /// <param name="culture">Kultura</param>
        /// <param name="defaultValue">Domyślna wartość - jeżeli nie uda się pobrać klucza słownikowego</param>
        /// <returns>Informacja na temat zadanego klucza</returns>
        public static string GetResource(string key, CultureInfo culture, string defaultValue)
        {
            // The default is used only when no culture is given; a missing key still returns the
            // key, not the default.
            if (culture != null)
                return GetResource(key, culture);

            return defaultValue;
        }

        /// <summary>
        /// Pobierz informację na tematu wybranego dictkey'a w kulturze operatora
        /// </summary>
        /// <param name="key">Dict key</param>
        /// <param name="loggedOperator">Operator</param>
        /// <returns>Informacja na temat zadanego klucza</returns>
        public static string GetResource(string key, OpOperator loggedOperator)
        {
            CultureInfo culture = loggedOperator?.CurrentCulture;
            return GetResource(key, culture);
        }

        /// <summary>
        /// Pobierz informację na tematu wybranego dictkey'a w kulturze operatora lub domyślną wartość jeżeli nie można uzyskać informacji na temat wskazanego  klucza.
        /// </summary>
        /// <param name="key">Dict key</param>
        /// <param name="loggedOperator">Operator</param>
        /// <param name="defaultValue">Domyślna wartość</param>
        /// <returns>Informacja na temat zadanego klucza</returns>
        public static string GetResource(string key, OpOperator loggedOperator, string defaultValue)
        {
            // Unlike the overload without a default, a null operator returns the default and a
            // null operator culture uses the application culture.
            if (loggedOperator != null)
                return GetResource(key, loggedOperator.CurrentCulture);

            return defaultValue;
        }

        /// <summary>
        /// Zapisz
        /// Specjalnie dla Słownika danych
        /// Zapis powoduje ustawienie nowego OpState jako U = Unchanged
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="objectToSave"></param>
        public static OpDescr Save(IDataProvider dataProvider, OpDescr objectToSave)
        {
            // An object with IdDescr 0 is not saved and null is returned, so the caller must set
            // the id first.
            if (objectToSave != null && objectToSave.IdDescr != 0)
            {
                // Unchanged or deleted objects are returned without a write.
                if (objectToSave.OpState.In(OpChangeState.New, OpChangeState.Modified))
                {
                    dataProvider.SaveDescr(objectToSave);
                    objectToSave.OpState = OpChangeState.Unchanged;
                }
                return objectToSave;
            }
            return null;
        }

        /// <summary>
        /// Usuwanie obiektu OpDescr - dla potrzeb Słownika danych
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="objectToDelete"></param>
        public static void Delete(IDataProvider dataProvider, OpDescr objectToDelete, bool deleteOtherLanguages = false)
        {
            if (objectToDelete != null)
            {
                // Deletes just the given entry; otherwise every entry sharing the IdDescr, each
                // language, is looked up and deleted.
                if (!deleteOtherLanguages)
                {
                    dataProvider.DeleteDescr(objectToDelete);
                }
                else
                {
                    List<OpDescr> descrList = dataProvider.GetDescrFilter(false,
                        false,
                        new long[] { objectToDelete.IdDescr }, null,
                        null, null, null, null,
                        false,
                        System.Data.IsolationLevel.Serializable);

                    if (descrList != null && descrList.Count > 0)
                    {
                        foreach (var descr in descrList)
                        {
                            dataProvider.DeleteDescr(descr);
                        }
                    }
                }
            }
        }
    }
}
