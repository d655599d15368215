// Stand-in for the GameSparks SDK's API: GS, typed requests/responses, the requests the game sends, and script messages. GSServer answers.
using System;
using System.Collections.Generic;
using GameSparks.Api.Responses;
using GameSparks.Core;

namespace GameSparks.Core
{
	public static class GS
	{
		public static bool Available { get; internal set; }
		public static bool Authenticated { get; internal set; }
		public static bool TraceMessages { get; set; }
	}

	public abstract class GSTypedRequest<TReq, TResp> where TReq : GSTypedRequest<TReq, TResp> where TResp : GSTypedResponse
	{
		protected GSRequestData request;

		protected GSTypedRequest(string requestType)
		{
			request = new GSObject(requestType);
		}

		protected abstract GSTypedResponse BuildResponse(GSObject response);

		protected TReq Set(string key, object value)
		{
			request.Add(key, value);
			return (TReq)this;
		}

		// Answers come on the next frame, so the time limits never run out here.
		public TReq SetMaxResponseTimeInSeconds(int seconds) => (TReq)this;
		public TReq SetMaxQueueTimeInSeconds(int seconds) => (TReq)this;
		public void Send(Action<TResp> callback) => Send(callback, callback, 0);

		public void Send(Action<TResp> callback, Action<TResp> errorCallback, int timeoutSeconds)
		{
			GSServer.Queue(request.JSON, answer =>
			{
				var response = (TResp)BuildResponse(answer);
				(response.HasErrors ? errorCallback : callback)?.Invoke(response);
			});
		}
	}

	public class GSTypedResponse
	{
		protected GSData response;

		public GSTypedResponse(GSData response)
		{
			this.response = response;
		}

		public GSData BaseData => response;
		public GSData ScriptData => response.GetObject("scriptData");
		public GSData Errors => response.GetObject("error");
		public bool HasErrors => response.ContainsKey("error");
		public string JSONString => response.JSON;
	}
}

namespace GameSparks.Api.Messages
{
	public class GSMessage
	{
		internal GSMessage(GSData data)
		{
			BaseData = data;
		}

		public GSData BaseData { get; }
		public string JSONString => BaseData.JSON;
	}

	public static class GSMessageHandler
	{
		public static Action<GSMessage> _AllMessages;
	}
}

namespace GameSparks.Api.Requests
{
	public class LogEventRequest : GSTypedRequest<LogEventRequest, LogEventResponse>
	{
		public LogEventRequest() : base("LogEventRequest")
		{
		}

		protected override GSTypedResponse BuildResponse(GSObject response) => new LogEventResponse(response);
		public LogEventRequest SetEventKey(string eventKey) => Set("eventKey", eventKey);
		public LogEventRequest SetEventAttribute(string key, int value) => Set(key, (long)value);
		public LogEventRequest SetEventAttribute(string key, string value) => Set(key, value);
		public LogEventRequest SetEventAttribute(string key, GSRequestData value) => Set(key, value);
	}

	public class AuthenticationRequest : GSTypedRequest<AuthenticationRequest, AuthenticationResponse>
	{
		public AuthenticationRequest() : base("AuthenticationRequest")
		{
		}

		protected override GSTypedResponse BuildResponse(GSObject response) => new AuthenticationResponse(response);
		public AuthenticationRequest SetUserName(string userName) => Set("userName", userName);
		public AuthenticationRequest SetPassword(string password) => Set("password", password);
	}

	public class DeviceAuthenticationRequest : GSTypedRequest<DeviceAuthenticationRequest, AuthenticationResponse>
	{
		public DeviceAuthenticationRequest() : base("DeviceAuthenticationRequest")
		{
		}

		protected override GSTypedResponse BuildResponse(GSObject response) => new AuthenticationResponse(response);
	}

	public class ChangeUserDetailsRequest : GSTypedRequest<ChangeUserDetailsRequest, ChangeUserDetailsResponse>
	{
		public ChangeUserDetailsRequest() : base("ChangeUserDetailsRequest")
		{
		}

		protected override GSTypedResponse BuildResponse(GSObject response) => new ChangeUserDetailsResponse(response);
		public ChangeUserDetailsRequest SetDisplayName(string displayName) => Set("displayName", displayName);
		public ChangeUserDetailsRequest SetUserName(string userName) => Set("userName", userName);
		public ChangeUserDetailsRequest SetNewPassword(string newPassword) => Set("newPassword", newPassword);
	}

	public class GetLeaderboardEntriesRequest : GSTypedRequest<GetLeaderboardEntriesRequest, GetLeaderboardEntriesResponse>
	{
		public GetLeaderboardEntriesRequest() : base("GetLeaderboardEntriesRequest")
		{
		}

		protected override GSTypedResponse BuildResponse(GSObject response) => new GetLeaderboardEntriesResponse(response);
		public GetLeaderboardEntriesRequest SetLeaderboards(List<string> leaderboards) => Set("leaderboards", leaderboards);
	}

	public class BuyVirtualGoodsRequest : GSTypedRequest<BuyVirtualGoodsRequest, BuyVirtualGoodsResponse>
	{
		public BuyVirtualGoodsRequest() : base("BuyVirtualGoodsRequest")
		{
		}

		protected override GSTypedResponse BuildResponse(GSObject response) => new BuyVirtualGoodsResponse(response);
		public BuyVirtualGoodsRequest SetShortCode(string shortCode) => Set("shortCode", shortCode);
		public BuyVirtualGoodsRequest SetQuantity(int quantity) => Set("quantity", (long)quantity);
		public BuyVirtualGoodsRequest SetCurrencyType(int currencyType) => Set("currencyType", (long)currencyType);
	}

	public class ConsumeVirtualGoodRequest : GSTypedRequest<ConsumeVirtualGoodRequest, ConsumeVirtualGoodResponse>
	{
		public ConsumeVirtualGoodRequest() : base("ConsumeVirtualGoodRequest")
		{
		}

		protected override GSTypedResponse BuildResponse(GSObject response) => new ConsumeVirtualGoodResponse(response);
		public ConsumeVirtualGoodRequest SetShortCode(string shortCode) => Set("shortCode", shortCode);
		public ConsumeVirtualGoodRequest SetQuantity(int quantity) => Set("quantity", (long)quantity);
	}
}

namespace GameSparks.Api.Responses
{
	public class LogEventResponse : GSTypedResponse
	{
		public LogEventResponse(GSData data) : base(data)
		{
		}
	}

	public class LogChallengeEventResponse : GSTypedResponse
	{
		public LogChallengeEventResponse(GSData data) : base(data)
		{
		}
	}

	public class AuthenticationResponse : GSTypedResponse
	{
		public AuthenticationResponse(GSData data) : base(data)
		{
		}

		public string DisplayName => response.GetString("displayName");
	}

	public class ChangeUserDetailsResponse : GSTypedResponse
	{
		public ChangeUserDetailsResponse(GSData data) : base(data)
		{
		}
	}

	public class GetLeaderboardEntriesResponse : GSTypedResponse
	{
		public GetLeaderboardEntriesResponse(GSData data) : base(data)
		{
		}
	}

	public class BuyVirtualGoodsResponse : GSTypedResponse
	{
		public BuyVirtualGoodsResponse(GSData data) : base(data)
		{
		}
	}

	public class ConsumeVirtualGoodResponse : GSTypedResponse
	{
		public ConsumeVirtualGoodResponse(GSData data) : base(data)
		{
		}
	}

	public class LeaderboardDataResponse : GSTypedResponse
	{
		public LeaderboardDataResponse(GSData data) : base(data)
		{
		}

		public class _LeaderboardData : GSTypedResponse
		{
			public _LeaderboardData(GSData data) : base(data)
			{
			}

			public long? Rank => response.GetNumber("rank");
			public string UserName => response.GetString("userName");
		}
	}

	public class AroundMeLeaderboardResponse : GSTypedResponse
	{
		public AroundMeLeaderboardResponse(GSData data) : base(data)
		{
		}
	}
}
