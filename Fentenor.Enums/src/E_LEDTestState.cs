/*
 * LED test states 0 to 5, where Stopped and Started alias Stop and Play.
 */
namespace Fentenor.Enums
{
    public enum E_LEDTestState : int
    {
        Stop = 0,
        Play = 1,
        Pause = 2,
        UnKnown = 3,
        Start = 4,
        Off = 5,
        Stopped = Stop,
        Started = Play,
    }
}
