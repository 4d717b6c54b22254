using System.Runtime.CompilerServices;

// ResourcesText is internal (generated resource class); the business components of
// LORROTEC.Suite.UI.Business read its strings.
[assembly: InternalsVisibleTo("LORROTEC.Suite.UI.Business")]
