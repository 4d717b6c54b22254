/*
 * Three auto-properties, one int and two strings, with no serialization attributes, unlike the DB_
 * records.
 */
namespace LORROTEC.Suite.Data.DB
{
    public class SPArticle
    {
        #region Public Members 

        public int Twr_GIDNumer { get; set; }
        public string KodTowaru { get; set; }
        public string NazwaTowaru { get; set; }

        #endregion
    }
}
