// Namespaces of the maker's other code that game files import but take nothing from; declaring
// them here keeps those using lines valid.
namespace App42.ServiceApi.Game { }
namespace App42SolroTia { }
namespace App42Wrapper { }
namespace Assets.Scripts.Content { }
namespace Assets.Scripts.Events { }
namespace Assets.Scripts.Model { }
namespace Assets.Scripts.UI.Interface { }
namespace Assets.Scripts.UI.Popups.WindowData { }
namespace Assets.Scripts.UI.Screen_Controllers { }
namespace Assets.Scripts.Utils.Classes.Singleton { }
namespace Assets.Scripts.Utils.Debugging { }
namespace Assets.Scripts.Utils.Encoding { }
namespace Blitz { }
namespace Com.TalbeVel.Utils { }
namespace Cytera.Valrevex.Common.SEDFSM { }
namespace com.customsolutions.android.inAppPurchasing { }
namespace com.fathomvp.resources { }
namespace EVVEREL.Platform { }
namespace FacebookAccess { }
namespace FathomSchema { }
namespace FathomUtils.Analytics { }
namespace Galaxy { }
namespace SpiderRank { }
namespace UI { }
namespace Zenmetor.Localization { }
