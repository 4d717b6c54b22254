/*
 * Groups depository elements into rows with counts, and finds the article and depository location
 * that belong to a device or a fitter through IDataProvider. Grouping works in memory on the list
 * it is given and writes Count onto the element objects it returns, so the caller's objects are
 * changed. The article lookup tries depository elements first, then a name pattern built from the
 * device order number, and finally saves a new article. The location lookup goes from the
 * operator's loaded location, to its stored location id, and then to a value kept in operator
 * data.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    /// <summary>
    /// Klasa realizująca logikę w sekcji Magazyn
    /// </summary>
    public class DepositoryComponent
    {
        /// <summary>
        /// Definicja stałej na temat liczby urządzeń nie wyprodukowanych przez firmę velvira
        /// </summary>
        public const int DeviceOrderNumberNotProducedByVelvira = 10000;
        /// <summary>
        /// Pogrupuj elementy magazynowe.
        /// </summary>
        /// <param name="all">The all.</param>
        /// <returns>List&lt;OpDepositoryElement&gt;.</returns>
        public static List<OpDepositoryElement> GroupDepositoryElements(List<OpDepositoryElement> all)
        {
            // By default, removed elements get their own grouped row, and elements of unique
            // articles are not grouped.
            return GroupDepositoryElements(all, true, false);
        }
        /// <summary>
        /// Pogrupuj elementy magazynowe ze wskazaniem czy elementy usunięte powinny być grupopwane.
        /// </summary>
        /// <param name="all">The all.</param>
        /// <param name="group_removed">if set to <c>true</c> [group_removed].</param>
        /// <returns>List&lt;OpDepositoryElement&gt;.</returns>
        public static List<OpDepositoryElement> GroupDepositoryElements(List<OpDepositoryElement> all, bool group_removed, bool group_unique)
        {
            List<OpDepositoryElement> elements = new List<OpDepositoryElement>();
            //pobierz wszystkie różne towary
            foreach (var item in all.GroupBy(c => c.Article))
            {
                //jeżeli towar jest unikalny a wskazano aby nie grupować a wszystko co jest unikalne ma count = 1
                if (!group_unique && item.Key.IsUnique)
                {
                    // A unique article that is not being grouped gives one row per element with
                    // Count 1, whether the element is removed or not, and the removed flag is not
                    // checked.
                    foreach (var d in item)
                    {
                        d.Count = 1;
                        elements.Add(d);
                    }
                    continue;
                }

                //pogrupuj w zależności czy element jest usunięty czy nie
                int count = 0;
                OpDepositoryElement element = new OpDepositoryElement();
                // The last matching element stands in for the whole group and gets the total as
                // Count. For example, 3 non-removed and 2 removed elements of one article give two
                // rows, with counts 3 and 2.
                foreach (var deGood in item.Where(c => c.Removed == false).ToList())
                {
                    count++;
                    element = deGood;
                }
                // When there are no non-removed elements, the empty placeholder object is not
                // added.
                if (count > 0)
                {
                    element.Count = count;
                    elements.Add(element);
                }

                // When group_removed is false, removed elements of non-unique articles are left
                // out of the result entirely.
                if (group_removed)
                {
                    //JEŻELI USUNIĘTE MAJĄ BYĆ POGRUPOWANE
                    //teraz dodaj (dodatkowo) towary usunięte
                    count = 0;
                    foreach (var deGood in item.Where(c => c.Removed == true).ToList())
                    {
                        count++;
                        element = deGood;
                    }
                    if (count > 0)
                    {
                        element.Count = count;
                        elements.Add(element);
                    }
                }

            }
            // Rows are sorted by StartDate only after grouping, so the order of the input list
            // does not affect the result.
            return elements.OrderBy(c => c.StartDate).ToList();
        }
        /// <summary>
        /// Pobierz towar dla urządzenia
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="serialNbr">The serial NBR.</param>
        /// <returns>OpArticle.</returns>
        public static OpArticle GetArticleForDevice(IDataProvider dataProvider, long serialNbr)
        {
            OpArticle article = null;
            // Depository elements are filtered only by this one serial number, and all other
            // filters are left null.
            var items = dataProvider.GetDepositoryElementFilter(false, false, null, null, null,
                 null, null, null, null, new long[] { serialNbr }, null, null, null, null, null, null, null, null, null, null, true, IsolationLevel.Serializable, 0, false);
            if (items != null && items.Count > 0)
            {
                // When several depository elements refer to the device, the article comes from the
                // one with the highest IdDepositoryElement.
                long id_atrykul = items.Find(d => d.IdDepositoryElement == items.Max(d1 => d1.IdDepositoryElement)).IdArticle;
                article = dataProvider.GetArticle(id_atrykul);
            }
            else
            {
                OpDevice device = dataProvider.GetDevice(serialNbr);
                if (device != null)
                {
                    // Single quotes are doubled to keep the name inside the SQL string literal.
                    // For example, order name "AB" with FirstQuarter "7" searches for names like
                    // "AB 7-XXXX-XXXX", and the first match is used.
                    article = dataProvider.GetArticleFilter(false, false, null, null, null, null, null, null,
                        null, null,
                        "[NAME] like '" + (device.DeviceOrderNumber.Name + " " + device.DeviceOrderNumber.FirstQuarter).Replace("'", "''") + "-XXXX-XXXX'", true, IsolationLevel.Serializable, 0)
                        .FirstOrDefault();

                    // When no article matches, one with the same pattern name is created and
                    // flagged as unique. The id returned by SaveArticle is stored on it, so
                    // callers get a saved article.
                    if (article == null)
                    {
                        article = new OpArticle();
                        article.Name = device.DeviceOrderNumber.Name + " " + device.DeviceOrderNumber.FirstQuarter + "-XXXX-XXXX";
                        article.Description = "Automatically generated";
                        article.Visible = true;
                        article.IsVelvira = true;
                        article.IsUnique = true;
                        article.IdArticle = dataProvider.SaveArticle(article);
                    }
                }
            }
            return article;
        }
        /// <summary>
        /// Pobierz lokalizację/magazyn dla operatora 
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="fitter"></param>
        /// <returns></returns>
        public static OpLocation GetFitterDepository(IDataProvider dataProvider, OpOperator fitter)
        {
            if (fitter == null)
            {
                return null;
            }

            // An already loaded location takes precedence, and the database is queried only when
            // it is missing.
            OpLocation location = fitter.DepositoryLocation;

            if (location == null)
            {
                if (fitter.IdDepositoryLocation.HasValue)
                {
                    location = dataProvider.GetLocation(fitter.IdDepositoryLocation.Value);
                }
                else
                {
                    // With no stored location id, the location is looked up from the operator's
                    // data records by operator id.
                    location = GetFitterDepository(dataProvider, fitter.IdOperator);
                }
            }

            return location;
        }

        /// <summary>
        /// Pobierz lokalizację/magazyn dla operatora 
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="idOperator"></param>
        /// <returns></returns>
        public static OpLocation GetFitterDepository(IDataProvider dataProvider, int idOperator)
        {
            OpLocation result = null;

            long? idLocation = GetFitterDepositoryId(dataProvider, idOperator);
            // A missing id, or one that is zero or less, gives a null location, and the location
            // lookup is skipped.
            if (idLocation.HasValue && (idLocation.Value > 0))
            {
                result = dataProvider.GetLocation(idLocation.Value);
            }

            return result;
        }
        /// <summary>
        /// Pobierz ID lokalizacji magazynowej dla operatora
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="idOperator"></param>
        /// <returns></returns>
        public static long? GetFitterDepositoryId(IDataProvider dataProvider, int idOperator)
        {
            long? result = null;

            // Only records of one fixed data type with a non-null VALUE are read for this
            // operator, and the first one is used.
            var item = dataProvider.GetOperatorDataFilter(false, false, null,
                new int[] { idOperator },
                new long[] { 17005L }, null,
                new int[] { },
                null, "[VALUE] is not null", false, IsolationLevel.ReadUncommitted).FirstOrDefault();

            long outLong = 0;
            // The value is parsed from its string form. A non-numeric value, zero or a negative
            // value gives null rather than an id.
            if (item != null && item.Value != null
                && long.TryParse(item.Value.ToString(), out outLong) 
                && outLong > 0)
            {
                result = outLong;
            }

            return result;
        }
    }
}
