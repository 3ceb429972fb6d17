using Gvr.Internal;
using UnityEngine;

/// @brief Describes the current state of the connection to the gvr controller.
public enum GvrConnectionState
{

	/// <summary>
	/// Explicit values keep each state's number fixed even if members are reordered.
	/// </summary>
	Disconnected = 0,  ///< Indicates the remote controller is disconnected.

	Scanning = 1,      ///< Indicates the service has scanned and discovered a remote controller
	///< and is now preparing to connect.

	Connecting = 2,    ///< Indicates a connection is in progress.

	Connected = 3,     ///< Indicates a controller is currently connected.

	Error = 4,         ///< Indicates an error occurred while scanning or connecting.
}

namespace Gvr.Internal
{
	interface IControllerProvider
	{

		/// Called when the app is paused.
		void OnPause();

		/// Called when the app is resumed.
		void OnResume();

		/// Read controller state into controllerState.
		void ReadState(ControllerState outState);
	}
}
