// Stand-in for the Firebase SDK (app dependency check and Analytics): plain, prints each call, sends nothing.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase {
	public enum DependencyStatus {
		Available,
		UnavailableOther
	}

	public class FirebaseApp {
		public static DependencyTask CheckAndFixDependenciesAsync() {
			Debug.Log("FirebaseApp: dependencies " + DependencyStatus.Available);
			// Always reports Available at once; the Firebase SDK checks the device's Google Play
			// services first and can report another status.
			return new DependencyTask(DependencyStatus.Available);
		}
	}

	// A finished task whose continuations run at once on the caller's thread.
	public class DependencyTask : Task<DependencyStatus> {
		public DependencyTask(DependencyStatus status) : base(() => status) {
			RunSynchronously();
		}

		public new Task ContinueWith(Action<Task<DependencyStatus>> continuation) {
			return ContinueWith(continuation, TaskContinuationOptions.ExecuteSynchronously);
		}
	}
}

namespace Firebase.Analytics {
	public static class FirebaseAnalytics {
		public const string UserPropertySignUpMethod = "sign_up_method";
		public static void SetAnalyticsCollectionEnabled(bool enabled) {
			Debug.Log("FirebaseAnalytics: collection " + (enabled ? "enabled" : "disabled"));
		}

		public static void SetUserProperty(string name, string property) {
			Debug.Log("FirebaseAnalytics: user property " + name + " = " + property);
		}

		public static void SetUserId(string userId) {
			Debug.Log("FirebaseAnalytics: user id " + userId);
		}

		public static void SetMinimumSessionDuration(TimeSpan duration) {
			Debug.Log("FirebaseAnalytics: minimum session " + duration);
		}

		public static void SetSessionTimeoutDuration(TimeSpan duration) {
			Debug.Log("FirebaseAnalytics: session timeout " + duration);
		}

		public static void LogEvent(string name) {
			Debug.Log("FirebaseAnalytics: event " + name);
		}

		public static void LogEvent(string name, string parameterName, string parameterValue) {
			Debug.Log("FirebaseAnalytics: event " + name + " (" + parameterName + " = " + parameterValue + ")");
		}
	}
}
