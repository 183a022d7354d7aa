/*
 * Checks how the application engine's swath-to-boom-valve test reports a boom whose valves cut too
 * much of the swath. Boom builds a one-boom model with a left and a right valve profile, and Test
 * runs the engine on a 20 m swath, requires an Okay status and returns the typed result data.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Units;
using Xunit;
using Engine = Fentenor.Plugin.ApplicationEngine.ApplicationEngine;

namespace Fentenor.Tests
{
    public class ApplicationEngineTests
    {
        static DevicesBoomsModel Boom(double leftSwathPercent, double rightSwathPercent)
        {
            var boom = new BoomDevice { BoomControl = E_BoomControl.BoomValves };
            boom.BoomValveProfileList.Add(new BoomValveProfile(E_BoomValveCutsOff.Left, 30, leftSwathPercent));
            boom.BoomValveProfileList.Add(new BoomValveProfile(E_BoomValveCutsOff.Right, 30, rightSwathPercent));
            // CurrentBoomIndex 0 selects the only boom added; between the tests only the two swath
            // percents change.
            var model = new DevicesBoomsModel { CurrentBoomIndex = 0 };
            model.BoomDeviceList.Add(boom);
            return model;
        }

        static TestSwathToBoomValvesCalculationResult Test(DevicesBoomsModel model)
        {
            var result = Engine.TestSwathToBoomValves(model, new SLDouble("Swath", 20, E_ValueUnitTypes.Meters));
            // Both cases must give Okay; the outcome is read from HasError in the result data, not
            // from the status.
            Assert.Equal(E_EngineResultStatus.Okay, result.Status);
            return (TestSwathToBoomValvesCalculationResult)result.ResultData;
        }

        [Fact]
        public void ValvesThatLeaveSomeSwathReachTheTarget()
        {
            // 30 + 40 = 70 percent of the swath is cut, which is expected to give no error.
            Assert.False(Test(Boom(30, 40)).HasError);
        }

        [Fact]
        public void ValvesThatCutAwayTheWholeSwathCannotReachTheTarget()
        {
            // 60 + 40 = 100 percent is cut; the result must set HasError and carry a non-empty
            // ErrrorHeader.
            var result = Test(Boom(60, 40));
            Assert.True(result.HasError);
            Assert.False(string.IsNullOrEmpty(result.ErrrorHeader));
        }
    }
}
