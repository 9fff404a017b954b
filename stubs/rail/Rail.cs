// Stand-in for the Rail SDK's types that the scripts declare fields of: plain data, no platform
// service behind them.
namespace rail
{
    public class EventBase
    {
    }

    public class RailID
    {
    }

    public class RailVoiceChannelID
    {
    }

    public class RailVoiceChannelUserSpeakingState
    {
    }
}
