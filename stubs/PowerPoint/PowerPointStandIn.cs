// Stand-in for PowerPoint's and WPS's application objects. On Windows COM hands the program the
// running application (Marshal.GetActiveObject); Mono has no COM, so the tests put this one where
// COM would. It is not PowerPoint: one small presentation, a FullName and N slides, whose show runs
// until its view exits, with only the members the program reaches. The test project compiles it with
// Mono's mcs against JaltaRen.exe: the SDK's compiler lets no other assembly name the program's
// [TypeIdentifier] interop types.
using System.Collections;
using System.Runtime.InteropServices;
using Office = Microsoft.Office.Interop.PowerPoint;
using Wps = PowerPoint;

namespace PowerPointStandIn
{
    /// <summary>
    /// Fakes one running application with one presentation whose slide show starts running on slide
    /// 1; the view's Next, Previous and Exit change Current and Running, which the window count and
    /// Show read.
    /// </summary>
    public class Application : Office.Application, Wps.Application
    {
        public Application(string version, string fullName, int slideCount)
        {
            Version = version;
            Presentation = new Presentation(fullName, slideCount);
        }

        public Presentation Presentation { get; }
        public string Version { get; }
        public void Activate() { }

        Office.DocumentWindow Office._Application.ActiveWindow => Presentation.Window;
        Wps.DocumentWindow Wps._Application.ActiveWindow => Presentation.Window;
        Office.Presentation Office._Application.ActivePresentation => Presentation;
        Wps.Presentation Wps._Application.ActivePresentation => Presentation;
        Office.SlideShowWindows Office._Application.SlideShowWindows => Presentation.ShowWindows;
        Wps.SlideShowWindows Wps._Application.SlideShowWindows => Presentation.ShowWindows;
    }

    public class Presentation : Office.Presentation, Wps.Presentation
    {
        readonly SlideShowWindow showWindow;

        public Presentation(string fullName, int slideCount)
        {
            FullName = fullName;
            Slides = new Slides(slideCount);
            Window = new DocumentWindow(this);
            showWindow = new SlideShowWindow(this);
            ShowWindows = new SlideShowWindows(this);
        }

        public string FullName { get; }
        public Slides Slides { get; }
        public DocumentWindow Window { get; }
        public SlideShowWindows ShowWindows { get; }

        /// <summary>Whether its show runs, and the show's current slide, 1 to the slide count.</summary>
        public bool Running { get; set; } = true;
        public int Current { get; set; } = 1;

        /// <summary>The show's window; like PowerPoint, it throws when no show runs.</summary>
        public SlideShowWindow Show => Running ? showWindow : throw new COMException("No slide show is running.");

        Office.Slides Office._Presentation.Slides => Slides;
        Wps.Slides Wps._Presentation.Slides => Slides;
        Office.SlideShowWindow Office._Presentation.SlideShowWindow => Show;
        Wps.SlideShowWindow Wps._Presentation.SlideShowWindow => Show;
    }

    public class DocumentWindow : Office.DocumentWindow, Wps.DocumentWindow
    {
        readonly Presentation presentation;

        public DocumentWindow(Presentation presentation)
        {
            this.presentation = presentation;
        }

        /// <summary>The editing view's selection: no path here reaches it.</summary>
        public Office.Selection Selection => null;

        Office.Presentation Office.DocumentWindow.Presentation => presentation;
        Wps.Presentation Wps.DocumentWindow.Presentation => presentation;
    }

    public class Slides : Office.Slides, Wps.Slides
    {
        readonly Slide[] slides;

        public Slides(int count)
        {
            slides = new Slide[count];
            for (int i = 0; i < count; i++)
                slides[i] = new Slide(i + 1);
        }

        public int Count => slides.Length;
        public Slide this[int index] => slides[index - 1];
        public IEnumerator GetEnumerator() => slides.GetEnumerator();

        /// <summary>
        /// A slide name given as the index fails this cast, whereas PowerPoint's Slides.Item also
        /// accepts a name.
        /// </summary>
        Office.Slide Office.Slides.this[object index] => this[(int)index];
    }

    public class Slide : Office.Slide, Wps.Slide
    {
        public Slide(int slideIndex)
        {
            SlideIndex = slideIndex;
        }

        public int SlideIndex { get; }
    }

    public class SlideShowWindows : Office.SlideShowWindows, Wps.SlideShowWindows
    {
        readonly Presentation presentation;

        public SlideShowWindows(Presentation presentation)
        {
            this.presentation = presentation;
        }

        /// <summary>
        /// Counts only this presentation's show, whereas PowerPoint counts the running shows of all
        /// open presentations.
        /// </summary>
        public int Count => presentation.Running ? 1 : 0;
        public SlideShowWindow this[int index] => index == 1 ? presentation.Show : throw new COMException("No such slide show window.");
        public IEnumerator GetEnumerator() => (presentation.Running ? new[] { presentation.Show } : new SlideShowWindow[0]).GetEnumerator();

        Office.SlideShowWindow Office.SlideShowWindows.this[int index] => this[index];
        Wps.SlideShowWindow Wps.SlideShowWindows.this[int index] => this[index];
    }

    public class SlideShowWindow : Office.SlideShowWindow, Wps.SlideShowWindow
    {
        readonly Presentation presentation;

        public SlideShowWindow(Presentation presentation)
        {
            this.presentation = presentation;
            View = new SlideShowView(presentation);
        }

        public SlideShowView View { get; }
        public void Activate() { }

        Office.SlideShowView Office.SlideShowWindow.View => View;
        Wps.SlideShowView Wps.SlideShowWindow.View => View;
        Office.Presentation Office.SlideShowWindow.Presentation => presentation;
    }

    public class SlideShowView : Office.SlideShowView, Wps.SlideShowView
    {
        readonly Presentation presentation;

        public SlideShowView(Presentation presentation)
        {
            this.presentation = presentation;
        }

        /// <summary>The pointer as the integer PowerPoint receives (see PpSlideShowPointerType).</summary>
        public int PointerType { get; set; }
        public ColorFormat PointerColor { get; } = new ColorFormat();

        /// <summary>How many times EraseDrawing was called.</summary>
        public int Erasures { get; private set; }

        /// <summary>
        /// Only counts the calls, whereas PowerPoint removes the pen drawings from the slide.
        /// </summary>
        public void EraseDrawing() => Erasures++;

        public void Next()
        {
            // At the last slide this does nothing, whereas PowerPoint moves past it and ends the
            // show or shows its end screen.
            if (presentation.Current < presentation.Slides.Count)
                presentation.Current++;
        }

        public void Previous()
        {
            if (presentation.Current > 1)
                presentation.Current--;
        }

        public void Exit() => presentation.Running = false;

        Office.PpSlideShowPointerType Office.SlideShowView.PointerType
        {
            get => (Office.PpSlideShowPointerType)PointerType;
            set => PointerType = (int)value;
        }

        Office.ColorFormat Office.SlideShowView.PointerColor => PointerColor;
        Office.Slide Office.SlideShowView.Slide => presentation.Slides[presentation.Current];
        Wps.Slide Wps.SlideShowView.Slide => presentation.Slides[presentation.Current];
    }

    public class ColorFormat : Office.ColorFormat
    {
        public int RGB { get; set; }
    }
}
