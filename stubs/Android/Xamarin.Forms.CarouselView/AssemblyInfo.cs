// Stand-in for the Xamarin.Forms.CarouselView assembly: 019 MainActivity loads it by name at start
// (Assembly.Load(typeof(CarouselView).FullName)); no member of it is used.
using System.Reflection;

[assembly: AssemblyDescription("Stand-in for Xamarin.Forms.CarouselView (loaded by name at start; no members used).")]
