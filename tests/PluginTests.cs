using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Game jobs that rest on the plug-in and store stand-ins.</summary>
public class PluginTests
{
	[Fact]
	public void ColorModePurchaseIsAnsweredUnpaidAndGrantsNothing()
	{
		EngineHost.Reset();
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "plugin-tests-" + Guid.NewGuid()));
		// PurchasingManager keeps the store in a static (one per app run): start this run without one.
		typeof(PurchasingManager).GetField("_storeController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		new GameObject("MainManager").AddComponent<MainManager>();
		EngineHost.Frame();

		bool? paid = null;
		Assert.True(PurchasingManager.Instance.IsInitialized);
		PurchasingManager.Instance.Purchase(ExternalServiceConfig.PurchasingItemType.ColorMode, (ok, log) => paid = ok);

		Assert.False(paid);
		Assert.False(SingletonJsonData<UserData>.Entity.IsVariableColorMode);
	}

	[Fact]
	public void DroppedCoinFliesItsTweenThenIsDestroyed()
	{
		EngineHost.Reset();
		var coin = new GameObject("EnemyCoin");
		coin.transform.localPosition = new Vector3(1, 2, 0);
		var tween = coin.AddComponent<TweenPosition>();
		tween.from = Vector3.zero;
		tween.to = new Vector3(0, 1, 0);
		tween.duration = 0.5f;
		coin.AddComponent<EnemyCoin>().PlayAnimation(0);

		EngineHost.Run(0.25f);
		Assert.InRange(coin.transform.localPosition.y, 2.4f, 2.6f);
		EngineHost.Run(0.3f);
		Assert.True(coin == null);
	}

	[Fact]
	public void ShakenObjectReturnsToWhereItWas()
	{
		EngineHost.Reset();
		var target = new GameObject("Enemy");
		target.transform.position = new Vector3(3, 4, 0);
		ShakeAction.Begin(target, new Vector3(4, 4, 0));

		EngineHost.Frame();
		Assert.NotEqual(new Vector3(3, 4, 0), target.transform.position);
		EngineHost.Run(0.2f);
		Assert.Equal(new Vector3(3, 4, 0), target.transform.position);
		Assert.False(target.GetComponent<ShakeAction>().enabled);
	}
}
