using UnityEngine;

/// Interface to implement for responding to the gaze pointer events.
public interface IGvrGazeResponder {
  /// Called when the user starts looking at a GameObject with this script.
  void OnGazeEnter();

  /// Called when the user's look no longer intersects the GameObject with this script.
  void OnGazeExit();

  /// Called when the user triggers input whilst looking at the GameObject with this script.
  void OnGazeTrigger();
}
