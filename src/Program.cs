/*
 * Removes an installed ClickOnce application through non-public members of the deployment service,
 * then starts a bundled executable and waits for it to exit. Any failure during removal is
 * swallowed, so the launch still happens.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Deployment.Application;

namespace VelroMex
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			try
			{
				DeploymentServiceCom managerDepl = new DeploymentServiceCom();
				// GetSubscriptionState is not public, so it is reached by reflection. If it is
				// missing, the null dereference lands in the empty catch.
				MethodInfo methodInfo = typeof(DeploymentServiceCom).GetMethod("GetSubscriptionState", BindingFlags.NonPublic | BindingFlags.Instance);
				string paramAppName = "ELTADOR Mutuelles Infos.application, Culture=neutral, PublicKeyToken=8ae2175187b64cfd, processorArchitecture=x86";
				object subscriptionState = methodInfo.Invoke(managerDepl, new string[] { paramAppName });
				PropertyInfo isInstalledPropInfo = subscriptionState.GetType().GetProperty("IsInstalled");
				var isInstalled = isInstalledPropInfo.GetValue(subscriptionState);
				// Removal runs only when the subscription reports it is installed.
				if ((bool)isInstalled == true)
				{
					PropertyInfo subStorePropInfo = subscriptionState.GetType().GetProperty("SubscriptionStore");
					var subscriptionStore = subStorePropInfo.GetValue(subscriptionState);
					MethodInfo uninstallSubscriptionMethodInfo = subscriptionStore.GetType().GetMethod("UninstallSubscription");
					// The store uninstalls using the same state object that was queried.
					uninstallSubscriptionMethodInfo.Invoke(subscriptionStore, new object[] { subscriptionState });
				}               
			}
			catch
			{ }         

			// This path resolves against the launcher's folder, not the current working directory.
			var proc = Process.Start(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Resources\ELTADORMutuellesInfos.exe"));
			// Process.Start can return null, so waiting happens only when a process object was
			// returned.
			if (proc != null)
			{
				proc.WaitForExit();
				proc.Close();
			}
		}
	}
}
