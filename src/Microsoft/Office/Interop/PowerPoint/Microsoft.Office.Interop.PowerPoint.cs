/*
 * Declares, as embedded COM interop types, a part of PowerPoint's object model: the application,
 * its presentations and slides, slide-show windows and views, the edit-window selection, and the
 * show pointer's type and color. Each interface carries the COM Guid it stands for, and each
 * member carries PowerPoint's dispatch id, so neither may be changed. Application, Presentation
 * and Slide reuse the Guids of _Application, _Presentation and _Slide and add nothing, so code can
 * use the short names while the members live on the underscore interfaces. Navigation runs from
 * Application through ActivePresentation or SlideShowWindows to a SlideShowWindow, its View and
 * the current Slide.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Security.Permissions;
namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// Members get 0 through 5 in declared order (None 0, Arrow 1, Pen 2, AlwaysHidden 3, AutoArrow
    /// 4, Eraser 5), and these numbers are what crosses COM, so the order must not change.
    /// </summary>
    [TypeIdentifier("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.PpSlideShowPointerType")]
    [Guid("A14B5D3E-EAA8-45C0-A41C-D0AA208BA279")]
    public enum PpSlideShowPointerType
    {
        ppSlideShowPointerNone,
        ppSlideShowPointerArrow,
        ppSlideShowPointerPen,
        ppSlideShowPointerAlwaysHidden,
        ppSlideShowPointerAutoArrow,
        ppSlideShowPointerEraser
    }

    /// <summary>
    /// DefaultMember names RGB, whose DispId 0 makes it the default property.
    /// </summary>
    [TypeIdentifier]
    [Guid("91493452-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    [DefaultMember("RGB")]
    public interface ColorFormat
    {
        /// <summary>
        /// Int color value; the pen color is changed by setting this on the object from
        /// SlideShowView.PointerColor, which has no setter of its own.
        /// </summary>
        [DispId(0)]
        int RGB
        {
            [DispId(0)]
            get;
            [DispId(0)]
            [param: In]
            set;
        }
    }

    [TypeIdentifier]
    [Guid("91493457-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    [DefaultMember("Caption")]
    public interface DocumentWindow
    {
        /// <summary>
        /// Selection, then SlideRange, then SlideNumber gives the number of the slide selected in
        /// the edit window.
        /// </summary>
        [DispId(2003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Selection Selection
        {
            [DispId(2003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Presentation
        {
            [DispId(2005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("91493454-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Selection
    {
        [DispId(2008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SlideRange SlideRange
        {
            [DispId(2008)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("9149346B-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    [DefaultMember("Item")]
    public interface SlideRange : IEnumerable
    {
        /// <summary>
        /// DispId 2019, distinct from _Slide.SlideIndex at 2018; the two are separate properties.
        /// </summary>
        [DispId(2019)]
        int SlideNumber
        {
            [DispId(2019)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("91493459-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface SlideShowView
    {
        /// <summary>
        /// The slide on screen in the running show; its position comes from _Slide.SlideIndex.
        /// </summary>
        [DispId(2004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Slide Slide
        {
            [DispId(2004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes the PpSlideShowPointerType values above, for example ppSlideShowPointerPen (2).
        /// </summary>
        [DispId(2005)]
        PpSlideShowPointerType PointerType
        {
            [DispId(2005)]
            get;
            [DispId(2005)]
            [param: In]
            set;
        }

        [DispId(2012)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ColorFormat PointerColor
        {
            [DispId(2012)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// These methods act on the running show of the view they are called on.
        /// </summary>
        [DispId(2016)]
        void EraseDrawing();

        [DispId(2019)]
        void Next();

        [DispId(2020)]
        void Previous();

        [DispId(2025)]
        void Exit();
    }

    [TypeIdentifier]
    [Guid("91493453-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface SlideShowWindow
    {
        [DispId(2003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SlideShowView View
        {
            [DispId(2003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Reaches back from a show window to the presentation it shows.
        /// </summary>
        [DispId(2004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Presentation
        {
            [DispId(2004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2012)]
        void Activate();
    }

    [TypeIdentifier]
    [Guid("91493456-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface SlideShowWindows : Collection, IEnumerable
    {
        [DispId(11)]
        int Count
        {
            [DispId(11)]
            get;
        }

        /// <summary>
        /// Indexer with DispId 0, the collection's default member, taking an int.
        /// </summary>
        [DispId(0)]
        SlideShowWindow this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("91493469-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Slides : Collection, IEnumerable
    {
        [DispId(11)]
        int Count
        {
            [DispId(11)]
            get;
        }

        /// <summary>
        /// Index is marshalled as a VARIANT (UnmanagedType.Struct for object), so a number or
        /// another value can be passed.
        /// </summary>
        [DispId(0)]
        Slide this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    [DefaultMember("Name")]
    public interface _Application
    {
        [DispId(2004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DocumentWindow ActiveWindow
        {
            [DispId(2004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation ActivePresentation
        {
            [DispId(2005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Collection of running slide-show windows; each item leads to a View and its current
        /// Slide.
        /// </summary>
        [DispId(2006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SlideShowWindows SlideShowWindows
        {
            [DispId(2006)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returned as a BSTR and marshalled to a .NET string.
        /// </summary>
        [DispId(2014)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Version
        {
            [DispId(2014)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2033)]
        void Activate();
    }

    [TypeIdentifier]
    [Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface _Presentation
    {
        [DispId(2011)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Slides Slides
        {
            [DispId(2011)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2024)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FullName
        {
            [DispId(2024)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Show window belonging to this presentation.
        /// </summary>
        [DispId(2047)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SlideShowWindow SlideShowWindow
        {
            [DispId(2047)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("9149346A-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface _Slide
    {
        [DispId(2018)]
        int SlideIndex
        {
            [DispId(2018)]
            get;
        }
    }

    /// <summary>
    /// Empty base shared by SlideShowWindows and Slides; it adds only IEnumerable.
    /// </summary>
    [TypeIdentifier]
    [Guid("91493450-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Collection : IEnumerable
    {
    }

    [TypeIdentifier]
    [Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Application : _Application
    {
    }

    [TypeIdentifier]
    [Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Presentation : _Presentation
    {
    }

    [TypeIdentifier]
    [Guid("9149346A-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Slide : _Slide
    {
    }
}
