/*
 * Voice channel event classes deriving from EventBase, holding only public fields such as channel
 * ids, RailID lists, a hot key value and a last-package flag.
 */
namespace rail
{
	public class VoiceChannelMemeberChangedEvent : EventBase
	{
		#region field
		public RailVoiceChannelID voice_channel_id;
		public System.Collections.Generic.List<RailID> member_ids;
		#endregion
	}

	public class VoiceChannelPushToTalkKeyChangedEvent : EventBase
	{
		#region field
		/// <summary>
		/// Key held as a raw unsigned 32-bit value.
		/// </summary>
		public System.UInt32 push_to_talk_hot_key;
		#endregion
	}

	public class VoiceChannelRemoveUsersResult : EventBase
	{
		#region field
		/// <summary>
		/// Removal outcomes are split into two lists: success_ids and failed_ids.
		/// </summary>
		public System.Collections.Generic.List<RailID> success_ids;
		public RailVoiceChannelID voice_channel_id;
		public System.Collections.Generic.List<RailID> failed_ids;
		#endregion
	}

	public class VoiceChannelSpeakingUsersChangedEvent : EventBase
	{
		#region field
		/// <summary>
		/// Speaking and not-speaking users are reported in two separate lists for one channel.
		/// </summary>
		public System.Collections.Generic.List<RailID> speaking_users;
		public RailVoiceChannelID voice_channel_id;
		public System.Collections.Generic.List<RailID> not_speaking_users;
		#endregion
	}

	public class VoiceChannelUsersSpeakingStateChangedEvent : EventBase
	{
		#region field
		public RailVoiceChannelID voice_channel_id;
		public System.Collections.Generic.List<RailVoiceChannelUserSpeakingState> users_speaking_state;
		#endregion
	}

	public class VoiceDataCapturedEvent : EventBase
	{
		#region field
		public bool is_last_package;
		#endregion
	}
}
