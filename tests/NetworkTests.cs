/*
 * Calls the game's API through the title and live-prepare network managers against a GameServer
 * started in-process from the data dir. The constructor loads the Network scene so the managers
 * exist. Each case starts one request, then Wait runs frames until IsAccessEnd and returns the
 * step the access ended in. Results are read back from GameStateManager, from the manager, or from
 * the server's record for user 1001.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The API calls, each sent to the server stand-in (in-process, a free loopback port) through its manager.</summary>
public class NetworkTests : PlayerTest, IDisposable
{
	private const Network_NW_ManagerBase.eAccessStep END = Network_NW_ManagerBase.eAccessStep.eEnd;
	private const Network_NW_ManagerBase.eAccessStep ERROR = Network_NW_ManagerBase.eAccessStep.eEnd_Error;
	/// <summary>
	/// The field initializer starts the server before the constructor body loads the scene.
	/// </summary>
	private GameServer m_server = StartServer(GameServer.DataDir);
	private Title_NW_Manager m_title;

	public NetworkTests()
	{
		Application.LoadLevel("Network");
		EnginePlayer.RunFrames(1);
		m_title = Title_NW_Manager.GetInst();
	}

	/// <summary>
	/// The server is stopped before the base cleanup runs.
	/// </summary>
	void IDisposable.Dispose() { m_server.Dispose(); Dispose(); }

	/// <summary>Runs frames while the caller polls IsAccessEnd, as the screens do; the step it ended in.</summary>
	private static Network_NW_ManagerBase.eAccessStep Wait(Network_NW_ManagerBase manager)
	{
		// Checking for false first shows that the request did not finish inside the call.
		Assert.False(manager.IsAccessEnd());
		// The access must end within 10 frames.
		Assert.True(EnginePlayer.RunUntil(manager.IsAccessEnd, 10));
		return manager.m_eAccessStep;
	}

	[Fact]
	public void LoginSendsTheSavedAccountAndStoresTheUserAndSession()
	{
		m_title.RequestLogin();
		Assert.Equal(END, Wait(m_title));
		Assert.Equal("Hikari", GameStateManager.g_userName);
		Assert.Equal("482913057", GameStateManager.g_friendCode);
		Assert.Equal("HK7Q2M", GameStateManager.g_inviteCode);
		// The stored session id must equal the SID the server holds for user 1001, with a session
		// count of 1.
		Assert.Equal((string)m_server.User(1001)["SID"], System_GlobalValue.GetNetworkInfo().iSessionID);
		Assert.Equal(1, System_GlobalValue.GetNetworkInfo().iSessionCount);
	}

	[Fact]
	public void TutorialStepListIsReadIntoTutorialDataByType()
	{
		m_title.GetTutorialStepListAPI();
		Assert.Equal(END, Wait(m_title));
		TutorialData[] list = m_title.GetTutorialData();
		Assert.Equal(2, list.Length);
		Assert.Equal(new object[] { ETutorialType.eStartUp, 12, ETutorialSimpliyStep.eInit }, new object[] { list[0].type, (int)list[0].step, list[0].simpliyStep });
		Assert.Equal(new object[] { ETutorialType.eSimplify, 0, ETutorialSimpliyStep.eEndDass }, new object[] { list[1].type, (int)list[1].step, list[1].simpliyStep });
		Assert.Equal(0, m_title.GetResultType());
	}

	[Fact]
	public void TutorialStepSetSendsTheTypeAndAStepOnlyForStartUpAndSimplify()
	{
		TutorialData data = new TutorialData();
		// A new TutorialData keeps its default type 0, so this sends TYPE 0 with STEP 13.
		data.step = (ETutorialStep)13;
		m_title.SetTutorialStepAPI(data);
		Assert.Equal(END, Wait(m_title));
		// This call adds the server's {TYPE 1, STEP 14} entry.
		m_title.RequestTutorialUpdate();
		Assert.Equal(END, Wait(m_title));
		data = new TutorialData();
		// Type 2 is neither start-up nor simplify, so the server stores it without its step 5.
		data.type = (ETutorialType)2;
		data.step = (ETutorialStep)5;
		m_title.SetTutorialStepAPI(data);
		Assert.Equal(END, Wait(m_title));
		Assert.Equal("[{\"TYPE\":0,\"STEP\":13},{\"TYPE\":1,\"STEP\":14},{\"TYPE\":2}]", m_server.User(1001)["TUTORIAL"].ToJsonString());
	}

	[Fact]
	public void EventCheckStoresTheEventId()
	{
		GameStateManager.g_eventId = 0;
		m_title.RequestCheckEvent();
		Assert.Equal(END, Wait(m_title));
		Assert.Equal(3, GameStateManager.g_eventId);
	}

	[Fact]
	public void LpDecrementSendsTheLivesGameId()
	{
		// The live's game id of 7 reaches the server, which records it and lowers LP to 2.
		GameStateManager.g_LiveData.GameId = 7;
		LivePrepare_NW_Manager.GetInst().RequestLpDecrement();
		Assert.Equal(END, Wait(LivePrepare_NW_Manager.GetInst()));
		Assert.Equal(2, (int)m_server.User(1001)["LP"]);
		Assert.Equal(7, (int)m_server.User(1001)["RHYTHM_GAME_ID"]);
	}

	[Fact]
	public void AnAnswerWithoutListLeavesTheListNullAndTheResultTypeAsItWas()
	{
		// User 1002's answer has no list, so the data stays null and the result type keeps 0.
		GameStateManager.SetAolId(1002);
		m_title.GetTutorialStepListAPI();
		Assert.Equal(END, Wait(m_title));
		Assert.Null(m_title.GetTutorialData());
		Assert.Equal(0, m_title.GetResultType());
	}

	/// <summary>IsAccessEnd answers true on an error too: the callers have no error branch and wait on it to go on.</summary>
	[Fact]
	public void AServerDownOrAnAnswerThatIsNotJsonEndsTheAccessInError()
	{
		GameStateManager.g_eventId = 0;
		// With the server stopped, the connection fails and the access ends in eEnd_Error.
		m_server.Dispose();
		m_title.RequestCheckEvent();
		Assert.Equal(ERROR, Wait(m_title));

		string dir = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(dir, "api"));
		// The second server answers the event check with HTML, which also ends in error.
		File.WriteAllText(Path.Combine(dir, "api", "event.event_check.json"), "<html>Under maintenance</html>");
		using (GameServer maintenance = StartServer(dir)) {
			m_title.RequestCheckEvent();
			Assert.Equal(ERROR, Wait(m_title));
		}
		Directory.Delete(dir, true);
		// Neither failed call wrote an event id.
		Assert.Equal(0, GameStateManager.g_eventId);
	}
}
