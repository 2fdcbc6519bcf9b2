/*
 * Lets the player rebind nine actions, two four-direction sticks plus reload, to a key, a joystick
 * button or one direction of a joystick axis, and answers queries about them through the static
 * Key method. Bindings live in static InputUserKeysSpecific objects built in Start from the
 * inspector KeyCodes, then overwritten by any strings saved in PlayerPrefs. While enableGUI is
 * set, OnGUI draws a remapping panel; clicking a slot calls KeyChangePrepare to pick it and starts
 * a timed detection, which ends when OnGUI sees a key press, Update sees a joystick axis or
 * button, or the timeout fires. Each successful detection goes through KeyChange and then saves
 * all nine bindings.
 */
using UnityEngine;
using System;

/// <summary>
/// One value per bindable action; KeyChangePrepare stores one of these to choose which binding the
/// next KeyChange writes.
/// </summary>
public enum InputUserKeys {
	lLeft,
	lUp,
	lRight,
	lDown,
	rLeft,
	rUp,
	rRight,
	rDown,
	reload
}

[System.Serializable]
public class InputUserKeysSpecific {
	public KeyCode key;
	public bool positive;
	/// <summary>
	/// Default axis name, kept when a binding is set to a plain key, since KeyChange leaves axis
	/// untouched in that case.
	/// </summary>
	public string axis="Vazio";
	public bool useAxis;
	public string name=string.Empty;
}



public class InputUser : MonoBehaviour {
	
	// choosing keys in GUI
	public KeyCode lLeft, lUp, lDown, lRight, rLeft, rUp, rDown, rRight, reload;
	[HideInInspector]
	public float tempoDetectKey=4;
	[HideInInspector]
	public bool isDetectingKey;
	[HideInInspector]
	public bool enableGUI;
	
	// current key chosed
	public static InputUserKeysSpecific _lLeft, _lUp, _lDown, _lRight, _rLeft, _rUp, _rDown, _rRight, _reload;
	/// <summary>
	/// The slot the next KeyChange call writes into, shared by all instances because it is static.
	/// </summary>
	private static InputUserKeys qualKeyProxima;
	
	// singleton
	private static InputUser instance;
	public static InputUser Instance { get { return instance; } }
	

	private void Awake()
	{
		// Each Awake overwrites the reference, so with several InputUser objects the last one to
		// wake is returned.
		instance = this;
	}
	
	
	/// <summary>
	/// Key reads these static bindings, so they exist only after some InputUser's Start has run;
	/// each starts with useAxis false and axis "Vazio".
	/// </summary>
	private void Start()
	{
		// initializing everything
		_lLeft = new InputUserKeysSpecific();
		_lUp = new InputUserKeysSpecific();
		_lRight = new InputUserKeysSpecific();
		_lDown = new InputUserKeysSpecific();
		_rLeft = new InputUserKeysSpecific();
		_rUp = new InputUserKeysSpecific();
		_rRight = new InputUserKeysSpecific();
		_rDown = new InputUserKeysSpecific();
		_reload = new InputUserKeysSpecific();
		
		// setting left keys
		KeyChangePrepare(InputUserKeys.lLeft);
		// Each KeyChange must follow a KeyChangePrepare, because KeyChange writes to whichever
		// slot was prepared last; with useAxis false only the key and name change.
		KeyChange(lLeft,false, string.Empty, false);
		KeyChangePrepare(InputUserKeys.lUp);
		KeyChange(lUp,false, string.Empty, false);
		KeyChangePrepare(InputUserKeys.lRight);
		KeyChange(lRight,false, string.Empty, false);
		KeyChangePrepare(InputUserKeys.lDown);
		KeyChange(lDown,false, string.Empty, false);

		// setting right keys
		KeyChangePrepare(InputUserKeys.rLeft);
		KeyChange(rLeft,false, string.Empty, false);
		KeyChangePrepare(InputUserKeys.rUp);
		KeyChange(rUp,false, string.Empty, false);
		KeyChangePrepare(InputUserKeys.rRight);
		KeyChange(rRight,false, string.Empty, false);
		KeyChangePrepare(InputUserKeys.rDown);
		KeyChange(rDown,false, string.Empty, false);

		// setting reload key
		KeyChangePrepare(InputUserKeys.reload);
		KeyChange(reload,false, string.Empty, false);
		
		// saved keys take the place of the inspector ones
		string[] salvas = {"LeftLeft", "LeftUp", "LeftRight", "LeftDown", "RightLeft", "RightUp", "RightRight", "RightDown", "Reload"};
		// Parallel to salvas: index i of each array names the same action, so the two lists must
		// keep the same order.
		InputUserKeys[] keys = {InputUserKeys.lLeft, InputUserKeys.lUp, InputUserKeys.lRight, InputUserKeys.lDown, InputUserKeys.rLeft, InputUserKeys.rUp, InputUserKeys.rRight, InputUserKeys.rDown, InputUserKeys.reload};
		for (int i=0; i < salvas.Length; i++) {
			if (PlayerPrefs.HasKey(salvas[i])) {
				// Saved text has four dot-separated parts in the order KeyChange takes them, key,
				// useAxis, axis, positive; a slot bound to Space from fresh defaults is stored as
				// "Space.False.Vazio.False".
				string[] salva = PlayerPrefs.GetString(salvas[i]).Split('.');
				KeyChangePrepare(keys[i]);
				// Enum.Parse and bool.Parse throw on text that does not match, and a string with
				// fewer than four parts makes the indexing throw.
				KeyChange((KeyCode)Enum.Parse(typeof(KeyCode), salva[0]), bool.Parse(salva[1]), salva[2], bool.Parse(salva[3]));
			}
		}
	}
	
	
	private void Update()
	{
		// Joystick axes and buttons are polled here each frame, while keyboard keys are caught
		// from GUI events in OptionsInput.
		if (isDetectingKey) {
			DetectingJoystickKeyDown();
		}
	}
	
	private void OnGUI()
	{
		// is gui enabled?
		if (enableGUI) {
			OptionsInput();
		}
	}
	
	void OptionsInput()
	{
		// saving current alignment
		TextAnchor currentAlignment = Utils.skinEspecial.label.alignment;
		Utils.skinEspecial.label.alignment = TextAnchor.MiddleCenter;
		
		// disabling GUI?
		if (isDetectingKey) {
			// Buttons drawn while disabled ignore clicks, so no second slot can be picked during a
			// detection.
			GUI.enabled = false;
		}
		else {
			GUI.enabled = true;
		}			
		
		MenuOpcoesInputLeftStick();
		
		MenuOpcoesInputRightStick();
		
		// reload
		GUI.Label(Utils.Rect(0.25f * Utils.screenWidth - Utils.W(50),Utils.H(310),Utils.W(100),Utils.H(40)), "Reload", Utils.skinEspecial.label);
		if (GUI.Button(Utils.Rect(0.25f * Utils.screenWidth - Utils.W(100),Utils.H(350),Utils.W(200),Utils.H(40)),"Reload: " + _reload.name, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			isDetectingKey = true;
			KeyChangePrepare(InputUserKeys.reload);
			// Invoke runs on scaled time while the tween ignores time scale; both call
			// CancelDetectingKeys, so the wait still times out when Time.timeScale is zero.
			Invoke("CancelDetectingKeys", tempoDetectKey);
			iTween.MoveTo(this.gameObject, iTween.Hash("name","DetectKeys","time",tempoDetectKey, "oncompletetarget", this.gameObject, "oncomplete", "CancelDetectingKeys", "ignoretimescale", true));
		}
		
		// enabling GUI
		GUI.enabled = true;
		// Re-enabled first so the prompt box and label are drawn normally after the greyed
		// buttons.
		if (isDetectingKey) {
			GUI.Box(Utils.Rect(Utils.screenWidth/2f - Utils.W(200),Utils.screenHeight/2f - Utils.H(100),Utils.W(400),Utils.H(200)),string.Empty, Utils.skinEspecial.box);
			GUI.Label(Utils.Rect(Utils.screenWidth/2f - Utils.W(200),Utils.screenHeight/2f - Utils.H(90),Utils.W(400),Utils.H(180)),"Press any key...", Utils.skinEspecial.label);
			
			// A keyboard press binds the prepared slot to that key as a plain key, stops both
			// timeouts so neither fires later, and saves all bindings.
			if (Event.current.type == EventType.KeyDown) {
				CancelInvoke("CancelDetectingKeys");
				iTween.StopByName(this.gameObject,"DetectKeys");
				KeyChange(Event.current.keyCode,false, string.Empty, false);
				isDetectingKey = false;
				SalvarOpcoes();
			}
		}
		
		// restoring alignment
		Utils.skinEspecial.label.alignment = currentAlignment;
	}
		
		
	void MenuOpcoesInputLeftStick()
	{
		// The left-stick column is centred on a quarter of the screen width; each button shows the
		// slot's current name.
		GUI.Label(Utils.Rect(0.25f * Utils.screenWidth - Utils.W(50),Utils.H(50),Utils.W(150),Utils.H(40)), "Left Stick", Utils.skinEspecial.label);
		// Every slot button follows the same order: sound, mark detection, pick the slot with
		// KeyChangePrepare, then start both timeouts.
		if (GUI.Button(Utils.Rect(0.25f * Utils.screenWidth - Utils.W(100),Utils.H(100),Utils.W(200),Utils.H(40)),"Left: " + _lLeft.name, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			isDetectingKey = true;
			KeyChangePrepare(InputUserKeys.lLeft);
			Invoke("CancelDetectingKeys", tempoDetectKey);
			iTween.MoveTo(this.gameObject, iTween.Hash("name","DetectKeys","time",tempoDetectKey, "oncompletetarget", this.gameObject, "oncomplete", "CancelDetectingKeys", "ignoretimescale", true));
		}
		if (GUI.Button(Utils.Rect(0.25f * Utils.screenWidth - Utils.W(100),Utils.H(150),Utils.W(200),Utils.H(40)),"Right: " + _lRight.name, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			isDetectingKey = true;
			KeyChangePrepare(InputUserKeys.lRight);
			Invoke("CancelDetectingKeys", tempoDetectKey);
			iTween.MoveTo(this.gameObject, iTween.Hash("name","DetectKeys","time",tempoDetectKey, "oncompletetarget", this.gameObject, "oncomplete", "CancelDetectingKeys", "ignoretimescale", true));
		}
		if (GUI.Button(Utils.Rect(0.25f * Utils.screenWidth - Utils.W(100),Utils.H(200),Utils.W(200),Utils.H(40)),"Up: " + _lUp.name, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			isDetectingKey = true;
			KeyChangePrepare(InputUserKeys.lUp);
			Invoke("CancelDetectingKeys", tempoDetectKey);
			iTween.MoveTo(this.gameObject, iTween.Hash("name","DetectKeys","time",tempoDetectKey, "oncompletetarget", this.gameObject, "oncomplete", "CancelDetectingKeys", "ignoretimescale", true));
		}
		if (GUI.Button(Utils.Rect(0.25f * Utils.screenWidth - Utils.W(100),Utils.H(250),Utils.W(200),Utils.H(40)),"Down: " + _lDown.name, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			isDetectingKey = true;
			KeyChangePrepare(InputUserKeys.lDown);
			Invoke("CancelDetectingKeys", tempoDetectKey);
			iTween.MoveTo(this.gameObject, iTween.Hash("name","DetectKeys","time",tempoDetectKey, "oncompletetarget", this.gameObject, "oncomplete", "CancelDetectingKeys", "ignoretimescale", true));
		}
	}


	void MenuOpcoesInputRightStick()
	{
		// Mirrors the left-stick column at three quarters of the screen width and 30 scaled pixels
		// lower.
		GUI.Label(Utils.Rect(0.75f * Utils.screenWidth - Utils.W(50),Utils.H(80),Utils.W(150),Utils.H(40)), "Right Stick", Utils.skinEspecial.label);
		if (GUI.Button(Utils.Rect(0.75f * Utils.screenWidth - Utils.W(100),Utils.H(130),Utils.W(200),Utils.H(40)),"Left: " + _rLeft.name, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			isDetectingKey = true;
			KeyChangePrepare(InputUserKeys.rLeft);
			Invoke("CancelDetectingKeys", tempoDetectKey);
			iTween.MoveTo(this.gameObject, iTween.Hash("name","DetectKeys","time",tempoDetectKey, "oncompletetarget", this.gameObject, "oncomplete", "CancelDetectingKeys", "ignoretimescale", true));
		}
		if (GUI.Button(Utils.Rect(0.75f * Utils.screenWidth - Utils.W(100),Utils.H(180),Utils.W(200),Utils.H(40)),"Right: " + _rRight.name, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			isDetectingKey = true;
			KeyChangePrepare(InputUserKeys.rRight);
			Invoke("CancelDetectingKeys", tempoDetectKey);
			iTween.MoveTo(this.gameObject, iTween.Hash("name","DetectKeys","time",tempoDetectKey, "oncompletetarget", this.gameObject, "oncomplete", "CancelDetectingKeys", "ignoretimescale", true));
		}
		if (GUI.Button(Utils.Rect(0.75f * Utils.screenWidth - Utils.W(100),Utils.H(230),Utils.W(200),Utils.H(40)),"Up: " + _rUp.name, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			isDetectingKey = true;
			KeyChangePrepare(InputUserKeys.rUp);
			Invoke("CancelDetectingKeys", tempoDetectKey);
			iTween.MoveTo(this.gameObject, iTween.Hash("name","DetectKeys","time",tempoDetectKey, "oncompletetarget", this.gameObject, "oncomplete", "CancelDetectingKeys", "ignoretimescale", true));
		}
		if (GUI.Button(Utils.Rect(0.75f * Utils.screenWidth - Utils.W(100),Utils.H(280),Utils.W(200),Utils.H(40)),"Down: " + _rDown.name, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			isDetectingKey = true;
			KeyChangePrepare(InputUserKeys.rDown);
			Invoke("CancelDetectingKeys", tempoDetectKey);
			iTween.MoveTo(this.gameObject, iTween.Hash("name","DetectKeys","time",tempoDetectKey, "oncompletetarget", this.gameObject, "oncomplete", "CancelDetectingKeys", "ignoretimescale", true));
		}
	}
	
	
	void DetectingJoystickKeyDown()
	{
		// Scans axes named Joystick0Axis0 through Joystick1Axis9; each must be defined in the
		// project's input settings, since Input.GetAxis rejects unknown axis names.
		int maxJoysticks = 2, maxAxes = 10;
			
		// Analog Controls
		for (int i=0; i < maxJoysticks; i++) {
			for (int j=0; j < maxAxes; j++) {
				
				// Create string to hold the axis
				string st = "Joystick" + i + "Axis" + j;
				
				// Move axis to negative then press a key
				if (Mathf.Abs(Input.GetAxis(st)) > 0.5f) {
					
					// Since the absolute value is above 0.5, a value under 0.5 here is under -0.5,
					// so exactly one of the two calls runs; for -0.8 on Joystick0Axis2 the slot is
					// named "Joystick0Axis2-".
					if (Input.GetAxis(st) < 0.5f) {
						// F12 has no effect for axis bindings, since KeyChange keeps the previous
						// key when useAxis is true.
						KeyChange(KeyCode.F12, true, st, false);
					}
					if (Input.GetAxis(st) > 0.5f) {
						KeyChange(KeyCode.F12, true, st, true);
					}
					
					CancelInvoke("CancelDetectingKeys");
					iTween.StopByName(this.gameObject,"DetectKeys");
					isDetectingKey = false;
					SalvarOpcoes();
					// Returns after the first axis past the threshold so only one binding is made
					// per detection.
					return;
				}
			}
		}
		
		// Digital Buttons
		if (Input.anyKeyDown) {
			
			// Cycle through all joysticks.
			for (int joystickId = 0; joystickId < maxJoysticks; joystickId++) {
				
				// For each joystick, cycle through all buttons.
				for (int buttonId = 0; buttonId < 20; buttonId++) {
					
					// Joystick X Axis Buttons Descriptors
					// Button0 - A / X
					// Button1 - B / Circle
					// Button2 - X / Square
					// Button3 - Y / Triangle
					// Button4 - LB / L1
					// Button5 - RB / R1
					// Button6 - Back / Select
					// Button7 - Start
					// Button8 - Left Stick
					// Button9 - Right Stick
					
					// Create the button string.
					KeyCode buttonKeyCode = (KeyCode)Enum.Parse(typeof(KeyCode), "Joystick" + Convert.ToString(joystickId + 1) + "Button" + buttonId.ToString());
					
					// If a button from the current joystick is pressed...
					if (Input.GetKeyDown(buttonKeyCode)) {
						// A joystick button is bound as a plain key, the same way as a keyboard
						// press; KeyCode names count joysticks from 1, which is why the search
						// above used joystickId + 1 and buttons 0 to 19.
						CancelInvoke("CancelDetectingKeys");
						iTween.StopByName(this.gameObject,"DetectKeys");
						KeyChange(buttonKeyCode, false, string.Empty, false);
						isDetectingKey = false;
						SalvarOpcoes();
						return;
					}
				}
			}
		}
	}


	/// <summary>
	/// Timeout path: detection ends, the prepared slot keeps its old binding, and nothing is saved.
	/// </summary>
	void CancelDetectingKeys()
	{
		isDetectingKey = false;
	}
	
	
	void SalvarOpcoes()
	{
		// Writes all nine bindings in the format Start parses, key, useAxis, axis and positive
		// joined by dots; these PlayerPrefs names must match the salvas list in Start.
		PlayerPrefs.SetString("RightRight", _rRight.key.ToString() + "." + _rRight.useAxis.ToString() + "." + _rRight.axis + "." + _rRight.positive.ToString());
		PlayerPrefs.SetString("RightLeft", _rLeft.key.ToString() + "." + _rLeft.useAxis.ToString() + "." + _rLeft.axis + "." + _rLeft.positive.ToString());
		PlayerPrefs.SetString("RightUp", _rUp.key.ToString() + "." + _rUp.useAxis.ToString() + "." + _rUp.axis + "." + _rUp.positive.ToString());
		PlayerPrefs.SetString("RightDown", _rDown.key.ToString() + "." + _rDown.useAxis.ToString() + "." + _rDown.axis + "." + _rDown.positive.ToString());
		
		PlayerPrefs.SetString("LeftRight", _lRight.key.ToString() + "." + _lRight.useAxis.ToString() + "." + _lRight.axis + "." + _lRight.positive.ToString());
		PlayerPrefs.SetString("LeftLeft", _lLeft.key.ToString() + "." + _lLeft.useAxis.ToString() + "." + _lLeft.axis + "." + _lLeft.positive.ToString());
		PlayerPrefs.SetString("LeftUp", _lUp.key.ToString() + "." + _lUp.useAxis.ToString() + "." + _lUp.axis + "." + _lUp.positive.ToString());
		PlayerPrefs.SetString("LeftDown", _lDown.key.ToString() + "." + _lDown.useAxis.ToString() + "." + _lDown.axis + "." + _lDown.positive.ToString());
		
		PlayerPrefs.SetString("Reload", _reload.key.ToString() + "." + _reload.useAxis.ToString() + "." + _reload.axis + "." + _reload.positive.ToString());
	}
	
	
	
	
	/// <summary>
	/// Static, so callers need no instance; plain-key bindings use Input.GetKey, axis bindings
	/// count as pressed past 0.25 in their direction. For an axis slot with positive false, a
	/// reading of -0.4 gives true and -0.2 gives false.
	/// </summary>
	public static bool Key(InputUserKeys whichKey)
	{
		float minAxis = 0.25f;
		switch (whichKey) {
			
		case InputUserKeys.lDown:
			if ( (!_lDown.useAxis && Input.GetKey(_lDown.key)) || (_lDown.useAxis && ((_lDown.positive && Input.GetAxis(_lDown.axis)>minAxis) || ((!_lDown.positive) && Input.GetAxis(_lDown.axis)<-1*minAxis))) ) {
				return true;				
			}
			else {
				return false;
			}
		case InputUserKeys.lLeft:
			if ( (!_lLeft.useAxis && Input.GetKey(_lLeft.key)) || (_lLeft.useAxis && ((_lLeft.positive && Input.GetAxis(_lLeft.axis)>minAxis) || ((!_lLeft.positive) && Input.GetAxis(_lLeft.axis)<-1*minAxis))) ) {
				return true;				
			}
			else {
				return false;
			}
		case InputUserKeys.lRight:
			if ( (!_lRight.useAxis && Input.GetKey(_lRight.key)) || (_lRight.useAxis && ((_lRight.positive && Input.GetAxis(_lRight.axis)>minAxis) || ((!_lRight.positive) && Input.GetAxis(_lRight.axis)<-1*minAxis))) ) {
				return true;				
			}
			else {
				return false;
			}
		case InputUserKeys.lUp:
			if ( (!_lUp.useAxis && Input.GetKey(_lUp.key)) || (_lUp.useAxis && ((_lUp.positive && Input.GetAxis(_lUp.axis)>minAxis) || ((!_lUp.positive) && Input.GetAxis(_lUp.axis)<-1*minAxis))) ) {
				return true;				
			}
			else {
				return false;
			}
		case InputUserKeys.rDown:
			if ( (!_rDown.useAxis && Input.GetKey(_rDown.key)) || (_rDown.useAxis && ((_rDown.positive && Input.GetAxis(_rDown.axis)>minAxis) || ((!_rDown.positive) && Input.GetAxis(_rDown.axis)<-1*minAxis))) ) {
				return true;				
			}
			else {
				return false;
			}
		case InputUserKeys.rLeft:
			if ( (!_rLeft.useAxis && Input.GetKey(_rLeft.key)) || (_rLeft.useAxis && ((_rLeft.positive && Input.GetAxis(_rLeft.axis)>minAxis) || ((!_rLeft.positive) && Input.GetAxis(_rLeft.axis)<-1*minAxis))) ) {
				return true;				
			}
			else {
				return false;
			}
		case InputUserKeys.rRight:
			if ( (!_rRight.useAxis && Input.GetKey(_rRight.key)) || (_rRight.useAxis && ((_rRight.positive && Input.GetAxis(_rRight.axis)>minAxis) || ((!_rRight.positive) && Input.GetAxis(_rRight.axis)<-1*minAxis))) ) {
				return true;				
			}
			else {
				return false;
			}
		case InputUserKeys.rUp:
			if ( (!_rUp.useAxis && Input.GetKey(_rUp.key)) || (_rUp.useAxis && ((_rUp.positive && Input.GetAxis(_rUp.axis)>minAxis) || ((!_rUp.positive) && Input.GetAxis(_rUp.axis)<-1*minAxis))) ) {
				return true;				
			}
			else {
				return false;
			}
		case InputUserKeys.reload:
			if ( (!_reload.useAxis && Input.GetKey(_reload.key)) || (_reload.useAxis && ((_reload.positive && Input.GetAxis(_reload.axis)>minAxis) || ((!_reload.positive) && Input.GetAxis(_reload.axis)<-1*minAxis))) ) {
				return true;				
			}
			else {
				return false;
			}
		}
		
		// Reached only for values outside the nine enum members.
		return false;
	}
	
	
	/// <summary>
	/// Must be called before KeyChange; the choice stays until the next call, so later KeyChange
	/// calls keep writing to the same slot.
	/// </summary>
	public static void KeyChangePrepare(InputUserKeys whichKey)
	{
		qualKeyProxima = whichKey;
	}
	/// <summary>
	/// With useAxis false, only key and name change and the old axis fields stay; with useAxis
	/// true, only axis, positive and name change, and newKey is ignored. The name gets "+" or "-"
	/// from positive, so axis "Joystick1Axis3" with positive true shows "Joystick1Axis3+".
	/// </summary>
	public static void KeyChange(KeyCode newKey, bool useAxis, string axis, bool positive)
	{
		string end = "-";
		if (positive) {
			end = "+";
		}
		switch (qualKeyProxima) {
		case InputUserKeys.lRight:
			if (!useAxis) {
				_lRight.useAxis = false;
				_lRight.key = newKey;
				_lRight.name = newKey.ToString();
			}
			else {
				_lRight.useAxis = true;
				_lRight.axis = axis;
				_lRight.positive = positive;
				_lRight.name = axis + end;
			}
			break;
		case InputUserKeys.lLeft:
			if (!useAxis) {
				_lLeft.useAxis = false;
				_lLeft.key = newKey;
				_lLeft.name = newKey.ToString();
			}
			else {
				_lLeft.useAxis = true;
				_lLeft.axis = axis;
				_lLeft.positive = positive;
				_lLeft.name = axis + end;
			}
			break;
		case InputUserKeys.lUp:
			if (!useAxis) {
				_lUp.useAxis = false;
				_lUp.key = newKey;
				_lUp.name = newKey.ToString();
			}
			else {
				_lUp.useAxis = true;
				_lUp.axis = axis;
				_lUp.positive = positive;
				_lUp.name = axis + end;
			}
			break;
		case InputUserKeys.lDown:
			if (!useAxis) {
				_lDown.useAxis = false;
				_lDown.key = newKey;
				_lDown.name = newKey.ToString();
			}
			else {
				_lDown.useAxis = true;
				_lDown.axis = axis;
				_lDown.positive = positive;
				_lDown.name = axis + end;
			}
			break;
		case InputUserKeys.rLeft:
			if (!useAxis) {
				_rLeft.useAxis = false;
				_rLeft.key = newKey;
				_rLeft.name = newKey.ToString();
			}
			else {
				_rLeft.useAxis = true;
				_rLeft.axis = axis;
				_rLeft.positive = positive;
				_rLeft.name = axis + end;
			}
			break;
		case InputUserKeys.rRight:
			if (!useAxis) {
				_rRight.useAxis = false;
				_rRight.key = newKey;
				_rRight.name = newKey.ToString();
			}
			else {
				_rRight.useAxis = true;
				_rRight.axis = axis;
				_rRight.positive = positive;
				_rRight.name = axis + end;
			}
			break;
		case InputUserKeys.rUp:
			if (!useAxis) {
				_rUp.useAxis = false;
				_rUp.key = newKey;
				_rUp.name = newKey.ToString();
			}
			else {
				_rUp.useAxis = true;
				_rUp.axis = axis;
				_rUp.positive = positive;
				_rUp.name = axis + end;
			}
			break;
		case InputUserKeys.rDown:
			if (!useAxis) {
				_rDown.useAxis = false;
				_rDown.key = newKey;
				_rDown.name = newKey.ToString();
			}
			else {
				_rDown.useAxis = true;
				_rDown.axis = axis;
				_rDown.positive = positive;
				_rDown.name = axis + end;
			}
			break;
		case InputUserKeys.reload:
			if (!useAxis) {
				_reload.useAxis = false;
				_reload.key = newKey;
				_reload.name = newKey.ToString();
			}
			else {
				_reload.useAxis = true;
				_reload.axis = axis;
				_reload.positive = positive;
				_reload.name = axis + end;
			}
			break;
		}
	}
}
