using System.Linq.Expressions;
using Xamarin.Forms;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.DW;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider, Objects.IDataProvider
    {
    }
}
