/*
 * Serializable inspector data for the start menu: the start button's scene and stage list, each
 * stage's image, name and scene, and option flags with a detection time.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GUIStartMenuStartButton {
	public bool simpleSceneLoad;
	public string sceneToLoad=string.Empty;
	public GUIStartMenuEachStage[] stages;

}

[System.Serializable]
public class GUIStartMenuEachStage {
	public Texture2D image;
	public string name=string.Empty;
	public string sceneToLoad=string.Empty;
}

[System.Serializable]
public class GUIStartMenuOptions {
	public bool isDetectingKey;
	public float tempoDetectKey=4;
	public bool showInputManager;
	public bool showSFX, showMusic, showQuality;
}
