/*
 * Counts key-chord presses to drive recomputation of a definition. The first solution starts a
 * background polling loop, which expires the component whenever Shift plus the chosen function key
 * goes down. Each resulting solution raises the output count by one. The Keyboard helper reports
 * each press only once, so holding the keys triggers one solution rather than one per poll.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using Grasshopper.Kernel;
using System.Runtime.InteropServices;
using Rhino;

namespace Quadaria.GHopper.Utilities
{
  public class Component_KeyListener : GH_Component
  {
    bool _isListening = false;
    /// <summary>
    /// Starts at -1 because SolveInstance increments before it outputs, so the first solution
    /// reports 0. Every solution adds one, whatever caused it.
    /// </summary>
    int _shiftF1HitCount = -1;
    int _functionKeyIndex = 1;
    Keyboard _keyboard = new Keyboard();

    public Component_KeyListener()
      : base("Key Listener (Quadaria3D)", "KeyList",
          "Detects User input 'Shift' + Fn (function key 1..12) and increments the output count in the event.",
          CategoryName.name(), SubCategoryName.utilities())
    { }

    public override Guid ComponentGuid => new Guid("B34D7707-BED7-4CCD-B54B-61626DE801CB");

    public override GH_Exposure Exposure => GH_Exposure.primary;

    protected override System.Drawing.Bitmap Icon => Properties.Resources.KeyListener;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddIntegerParameter("Function Key Number", "Fn", "Input number of Function Key to listen to.",
        GH_ParamAccess.item,
        1);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.Register_IntegerParam("Hit Count", "Count",
        "Number of times the user hit shift + F1 since loading the definition of placing the component on the canvas.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      int functionKeyIndex = 1;
      DA.GetData(0, ref functionKeyIndex); // What function key do we listen to?
      // Clamps to 1..12 and converts to a zero-based offset from F1. For example, input 15 gives
      // 11 (F12) and input 0 gives 0 (F1).
      _functionKeyIndex = Math.Max(1, Math.Min(12, functionKeyIndex)) - 1; // Ensure 0 <= index <= 11

      // The flag keeps later solutions from starting a second polling loop.
      if (!_isListening)
      {
        _isListening = true;
        ListenForKeyPressAsync();
      }

      _shiftF1HitCount++;
      DA.SetData(0, _shiftF1HitCount);
    }

    async void ListenForKeyPressAsync()
    {
      while (_isListening)
      {
        // Polls the keyboard every 100 ms rather than reacting to keyboard events.
        await Task.Delay(100);

        if (_keyboard.AreKeysDown(Keys.ShiftKey, Keys.F1 + _functionKeyIndex))
        {
          // The expiry is queued on Rhino's UI thread; the recompute it triggers runs
          // SolveInstance, which bumps the count.
          RhinoApp.InvokeOnUiThread(new Action(() => this.ExpireSolution(true)));
        }
      }
    }

    class Keyboard
    {
      bool keysPressedReported;

      [DllImport("user32.dll")]
      static extern short GetKeyState(int keyCode);

      /// <summary>
      /// Returns true only on the poll where both keys are first seen down. The flag clears only
      /// once both keys are up, so with Shift held and F1 tapped twice, the second tap returns
      /// false because Shift never went up in between.
      /// </summary>
      public bool AreKeysDown(Keys key1, Keys key2)
      {
        // The high-order bit of GetKeyState's result is set while the key is held down.
        bool key1Down = (GetKeyState((int)key1) & 0x8000) != 0;
        bool key2Down = (GetKeyState((int)key2) & 0x8000) != 0;
        
        //if keys are pressed but there are no other events output true only once
        if (key1Down && key2Down && !keysPressedReported)
        {
          keysPressedReported = true;
          return true;
        }

        // if keys are pressed and are reported output false
        if (key1Down && key2Down && keysPressedReported)
        {
          return false;
        }
        
        // if no keys are pressed any more but the state is not reset yet, reset the state and output false
        if (key1Down == false && key2Down == false && keysPressedReported)
        {
          keysPressedReported = false;
          return false;
        }

        return false; // Return false by default
      }
    }
  }
}
