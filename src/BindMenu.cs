/*
 * A two-item menu (Resume, Exit) driven by the InputManager. OnScreenActivated builds the item
 * list, queues selection of the first item, and starts a short delay before input is read. Once
 * enabled, Update moves the highlight on axis edges and runs the chosen item on UISelect. Both
 * items close the menu by deactivating this object.
 */
using UnityEngine;

public class BindMenu : MonoBehaviour
{
	public float ActivateDelay = 0.2f;
	
	public StandardButton[] MenuButtons;
	
	public AudioClip ReturnAudio;
	
	public SpriteText BindText;
	public SpriteText TipText;
	
	public TextureTickerUI FloppyTicker;
	
	public GameObject LoadingMsg;
	
	private enum MenuItem
	{
		Resume,		
		Exit,
		Max			
	}
	
	private MenuItem[] _menuItems;
	
	private float _enableTime;
	private float lastAxisV;
	private float lastAxisVPad;	

	private int _lastSelectedItem;
	private int _selectedItem;
	private bool showInstructions;

	private InputManager _inputManager;

	// catch input until a given time
	private bool IsEnabled;
	private bool WaitingToEnable;
	
	/// <summary>
	/// The setter ignores values outside 0 to Length-1, so stepping past either end leaves the
	/// highlight where it is. An accepted value first records the previous index, then
	/// RefreshCursor redraws.
	/// </summary>
	private int SelectedItem
	{
		get { return _selectedItem; }
		set
		{
			if(value >= 0 && value < _menuItems.Length)
			{
				_lastSelectedItem = _selectedItem;
				_selectedItem = value;
				RefreshCursor();
			}
		}
	}

	void Awake () {
		_inputManager = FTCore.Instance.InputManager;
		IsEnabled = false;
		WaitingToEnable = false;
	}
	
	void Update ()
	{
		if (WaitingToEnable) {
		
			// wait for time to elapse
			if(FTCore.Instance.Time > _enableTime) {
				IsEnabled = true;
				WaitingToEnable = false;
			}
		}
		else if (IsEnabled) {
		
			bool hideMenu = false;

			// change selection
			if (_inputManager.GetAxis(InputManager.Controls.UIVertical) > 0.0f &&
				lastAxisV <= 0.0f) {
				SelectedItem++;
			}
			else if (_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) < 0.0f &&
				lastAxisVPad >= 0.0f) {
				SelectedItem++;
			}
			else if (_inputManager.GetAxis(InputManager.Controls.UIVertical) < 0.0f &&
			lastAxisV >= 0.0f) {
				SelectedItem--;
			}
			else if (_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) > 0.0f &&
			lastAxisVPad <= 0.0f) {
				SelectedItem--;
			}
			else if (_inputManager.GetButtonDown(InputManager.Controls.UISelect)) {
				
				// action menu option
				MenuButtons[_selectedItem].Pressed();
				
				// MenuButtons is indexed in step with _menuItems, so it needs at least two
				// entries, in Resume, Exit order.
				switch(_menuItems[_selectedItem]) {
		
				// resume
				case MenuItem.Resume:
				{
					StatsManager.Instance.SetupStats();
					hideMenu = true;
				}
					break;
				
				case MenuItem.Exit:
				{
					TipText.Text = Locale.Text(Locale.L.BIND_MSG_2);
					LoadingMsg.active = false;
					hideMenu = true;
				}
					break;
				}				
			}
			
			// hide the menu if it's closing
			if(hideMenu) {
				IsEnabled = false;
				HideMenu();
			}
			
			// update last axis values
			lastAxisV = _inputManager.GetAxis(InputManager.Controls.UIVertical);
			lastAxisVPad = _inputManager.GetAxis(InputManager.Controls.UIVerticalPad);
		}
	}

	public void OnScreenActivated()
	{
		CreateMenu();
		ShowMenu();
	}
	
	private void ShowMenu() {
		IsEnabled = false;
		WaitingToEnable = true;
		_enableTime = FTCore.Instance.Time + ActivateDelay;
	}

	public void OnScreenDeactivated()
	{
		DestroyMenu();
	}

	private void HideMenu()
	{
		gameObject.SetActiveRecursively(false);
	}	
	
	private void CreateMenu()
	{
		//create all menu items
		_menuItems = new MenuItem[(int)MenuItem.Max];		
		_menuItems[(int)MenuItem.Resume] = MenuItem.Resume;
		_menuItems[(int)MenuItem.Exit] = MenuItem.Exit;
		
		// initialise selection
		_lastSelectedItem = -1;
		SelectedItem = -1;
		
		// update Title text
		BindText.Text = Locale.Text(Locale.L.BIND_MSG_1);

		// run by a delay to avoid triggering button input
		Invoke("ResetItems", 0);	
	}

	private void ResetItems ()
	{
		SelectedItem = 0;
	}

	private void DestroyMenu()
	{

	}

	private void RefreshCursor()
	{
		// de-select last selected option
		if(_selectedItem != _lastSelectedItem && _lastSelectedItem != -1)
		{
			// -1 means no item is highlighted, so the first selection after CreateMenu deselects
			// nothing.
			MenuButtons[_lastSelectedItem].DeSelect();
		}
		
		// select current option
		if(_selectedItem != -1) {
			MenuButtons[_selectedItem].Select();
		}
	}
}
