// Stand-in for the ClickOnce store of System.Deployment, which Mono lacks: an application is installed
// when a folder named after it (up to the first comma) stands under Apps in the local application data.
using System.IO;

namespace System.Deployment.Application
{
	public class DeploymentServiceCom
	{
		SubscriptionState GetSubscriptionState(string appName)
		{
			return new SubscriptionState { Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Apps", appName.Split(',')[0]) };
		}
	}

	class SubscriptionState
	{
		internal string Folder;

		public bool IsInstalled
		{
			get { return Directory.Exists(Folder); }
		}

		public SubscriptionStore SubscriptionStore
		{
			get { return new SubscriptionStore(); }
		}
	}

	class SubscriptionStore
	{
		public void UninstallSubscription(SubscriptionState state)
		{
			Directory.Delete(state.Folder, true);
		}
	}
}
