using System.Reflection;
using System.Runtime.Serialization;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Xunit;

namespace Fentenor.Tests
{
    public class CustomControlsTests
    {
        private static object Map(string mapper, object shownText)
        {
            var viewModel = FormatterServices.GetUninitializedObject(typeof(CustomViewModelBase));
            var method = typeof(CustomViewModelBase).GetMethod(mapper, BindingFlags.Instance | BindingFlags.NonPublic);
            return method.Invoke(viewModel, new[] { shownText });
        }

        [Fact]
        public void SelectionTextMapsBackToItsEnumMemberAndUnknownTextToNone()
        {
            // The three Get…Enum mappers kept from CustomViewModelBase.16.
            Assert.Equal(E_EncoderEvent.SpeedController, Map("GetEncoderEventEventEnum", E_EncoderEvent.SpeedController.ToName()));
            Assert.Equal(E_MomentaryEvent.AB_Group_Select, Map("GetMomentaryEventEnum", E_MomentaryEvent.AB_Group_Select.ToName()));
            Assert.Equal(E_Hotkeys.BUMPER_BmpColorSensorDisable, Map("GetHotKeyEnum", E_Hotkeys.BUMPER_BmpColorSensorDisable.ToName()));
            Assert.Equal(E_EncoderEvent.None, Map("GetEncoderEventEventEnum", "No such entry"));
            Assert.Equal(E_Hotkeys.None, Map("GetHotKeyEnum", "No such entry"));
            // A value with several names shows its description whichever name ToString picks.
            Assert.Equal("Enum_Pattern_Racetrack", E_PatternType.Racetrack.ToName());
        }

        [Fact]
        public void UnknownBaudRateTextFallsBackTo19200()
        {
            Assert.Equal(E_SerialBaudRates.BR57600, Map("GetSerialBaudRates", E_SerialBaudRates.BR57600.ToName()));
            Assert.Equal(E_SerialBaudRates.BR19200, Map("GetSerialBaudRates", ""));
        }
    }
}
