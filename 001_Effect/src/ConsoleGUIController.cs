/*
 * Runs the on-screen debug console. A text field shows recent output, an input field passes each
 * entered line to DebugConsoleSystem through the Committed delegate, and a button toggles the
 * console's visibility. Showing the console also notifies the field task and flips flags on the
 * main camera's ShowAllController and CameraDebugController. AddLine keeps a short rolling history
 * and redraws all of it on each call.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Debug.Commands;
using Solleren.Tasks.Base;
using Solleren.Utils;

/// <summary>
/// ドキュメント未整備.
/// </summary>
public class ConsoleGUIController : MonoBehaviour
{
    public UITextField Console = null;
    public UITextField ConsoleInput = null;
    public UIButton DebugButton = null;


    // delegate = Committed = executed function when "Enter" was pressed
    // called by ConsoleGUIController.Start()
    public CommittedDelegate Committed { get; set; }

    /// <summary>
    /// Rolling history that AddLine redraws; it holds at most 9 entries between calls.
    /// </summary>
    private List<string> ConsoleLines = new List<string>();

    private bool isDebugConsoleEnabled = false;
    public bool IsDebugConsoleEnabled
    {
        get { return isDebugConsoleEnabled; }
        set
        {
            // Every assignment re-runs Display, even when the value does not change.
            isDebugConsoleEnabled = value;
            Display(isDebugConsoleEnabled);
        }
    }

    // エラー回避用アクセッサ
    public float GUICameraOrthographicSize
    {
        // Write-only: each assignment resizes both console fields for the given orthographic size.
        set { ResizeDebugGUI(value); }
    }

    private readonly int consoleInputHeight = 30;
    private readonly int padding = 50;

    void Start()
    {
        // temporary hack
        // Delete BoxCollider on the DebugConsole.
        // (Because it prevents to touch another button.)
        BoxCollider colliderComponent = Console.gameObject.GetComponent<BoxCollider>();
        if (colliderComponent != null)
        {
            Destroy(colliderComponent);
        }

        // specify event handler function
        ConsoleInput.SetCommitDelegate(delegate(IKeyFocusable control)
        {
            string line = control.Content;

            // The input is cleared before dispatch and empty lines are dropped.
            ClearInputLine();

            if (line != string.Empty)
            {
                Committed.Invoke(line);
            }
        });

        DebugButton.SetValueChangedDelegate(delegate(IUIObject obj)
        {
            SwitchDebugMode();
        });

        // Assigned after the commit handler is registered; the handler reads this property only
        // when Enter is pressed, so this assignment is the one used.
        Committed = delegate(string line)
        {
            DebugConsoleSystem.Instance.Execute(line);
        };
        // Starts hidden, which also runs Display(false).
        IsDebugConsoleEnabled = false;

    }

    void Update()
    {


    }

    //! delegate function
    // called by DebugConsoleSystem.ExecuteCommandLine()
    // Add newline into debug console
    public void AddLine(string newline)
    {
        // Redraws every stored line, then drops the oldest once more than 9 are stored, so the
        // view can show 10 lines right after an add while 9 remain for the next call.
        ConsoleLines.Add(newline);
        ClearConsoleView();
        foreach (string line in ConsoleLines)
        {
            Console.Text += line + System.Environment.NewLine;
        }

        if (LineCounterMax < ConsoleLines.Count)
        {
            ConsoleLines.RemoveAt(0);
        }
    }

    private const int LineCounterMax = 9;
    private void ClearConsoleView()
    {
        Console.Text = string.Empty;
    }

    public void ClearConsole()
    {
        ConsoleLines.Clear();
        ClearConsoleView();
    }

    public void ClearInputLine()
    {
        ConsoleInput.Text = string.Empty;
    }

    private void SwitchDebugMode()
    {
        /* Toggle displays of debug GUI elements */
        IsDebugConsoleEnabled = !IsDebugConsoleEnabled;

        // Adds the component to the main camera on first use so the flag below has a target.
        var showAllController = Camera.main.GetComponent<ShowAllController>();
        if (showAllController == null)
        {
            showAllController = Camera.main.gameObject.AddComponent<ShowAllController>();
        }

        // activate show all logic, if debug command console is displayed
        if (IsDebugConsoleEnabled)
        {
            // Flips only when the console opens, not when it closes.
            showAllController.showAllBtnOn = !showAllController.showAllBtnOn;
        }
    }

    private void Display(bool visible)
    {
        Console.Hide(!visible);
        ConsoleInput.Hide(!visible);

        if (visible)
        {
            GData.SendMessage(TaskType.FieldTask, Solleren.FieldTasks.FieldTask.Message_DBG_ShowToggleEditCamera, null);
        }


        var cdc = Camera.main.GetComponent<CameraDebugController>();
        if (cdc == null)
        {
            return;
        }

        if (visible)
        {
            // Flips battleDebugOn on each show when the main camera carries a
            // CameraDebugController; hiding leaves it as it is.
            cdc.battleDebugOn = !cdc.battleDebugOn;
        }
    }

    /**
	 * デバッグコンソールを非表示に.無駄に表示しつづけるのもどうかと.
	 */
    private void Hide()
    {
        this.Display(false);
    }

    /**
	 * デバッグ用GUIの表示.上記を活用してゲーム全体の下準備.
	 */
    private void Show()
    {
        this.Display(true);
    }


    private void ResizeDebugGUI(float orthographicSize)
    {
        float width = GUIScreenSizer.GetGUIFullScreenWidth(orthographicSize);
        float height = GUIScreenSizer.GetGUIFullScreenHeight(orthographicSize);

        // Size
        Console.SetSize(width, height);
        // Leaves a 50-unit margin for text wrapping, e.g. width 480.6 gives 430.
        Console.spriteText.maxWidth = Mathf.Floor(width) - padding;

        // Input Size
        ConsoleInput.SetSize(width, consoleInputHeight);
        // The input field is 30 units tall and wraps at the full width.
        ConsoleInput.spriteText.maxWidth = width;

    }





}
