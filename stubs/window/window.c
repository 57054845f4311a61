/*
 * Stand-in for another program's top-level window (the board tool, PowerPoint, WPS) on an X server.
 *   window CLASS TITLE [hidden]
 * opens an X window with that WM_CLASS class, that UTF-8 title and its _NET_WM_PID, mapped unless
 * "hidden". It prints, one line each, every string it receives through WM_COPYDATA (the user32
 * stand-in appends them to its property "WM_COPYDATA"), and "focus" when it gets the input focus;
 * it exits when sent WM_DELETE_WINDOW. stubs/build copies it under the process names the program
 * looks for: SolreVia, powerpnt and wpp.
 */
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    if (argc < 3)
    {
        fprintf(stderr, "usage: %s CLASS TITLE [hidden]\n", argv[0]);
        return 2;
    }
    Display *dpy = XOpenDisplay(NULL);
    if (!dpy)
    {
        fprintf(stderr, "%s: cannot open the display\n", argv[0]);
        return 1;
    }
    Window w = XCreateSimpleWindow(dpy, DefaultRootWindow(dpy), 0, 0, 200, 100, 0, 0, 0);
    XClassHint hint = {argv[1], argv[1]};
    XSetClassHint(dpy, w, &hint);
    XChangeProperty(dpy, w, XInternAtom(dpy, "_NET_WM_NAME", False), XInternAtom(dpy, "UTF8_STRING", False), 8,
                    PropModeReplace, (unsigned char *)argv[2], strlen(argv[2]));
    Atom close = XInternAtom(dpy, "WM_DELETE_WINDOW", False), copydata = XInternAtom(dpy, "WM_COPYDATA", False);
    XSetWMProtocols(dpy, w, &close, 1);
    XSelectInput(dpy, w, PropertyChangeMask | FocusChangeMask);
    if (argc < 4 || strcmp(argv[3], "hidden"))
        XMapWindow(dpy, w);
    /* The pid comes last: a window that shows it is complete. */
    long pid = getpid();
    XChangeProperty(dpy, w, XInternAtom(dpy, "_NET_WM_PID", False), XA_CARDINAL, 32, PropModeReplace,
                    (unsigned char *)&pid, 1);
    XFlush(dpy);
    setvbuf(stdout, NULL, _IOLBF, 0);
    for (;;)
    {
        XEvent event;
        XNextEvent(dpy, &event);
        if (event.type == ClientMessage && (Atom)event.xclient.data.l[0] == close)
            break;
        if (event.type == FocusIn && event.xfocus.mode == NotifyNormal && event.xfocus.detail != NotifyPointer)
            puts("focus");
        if (event.type == PropertyNotify && event.xproperty.atom == copydata && event.xproperty.state == PropertyNewValue)
        {
            Atom type;
            int format;
            unsigned long length, after;
            unsigned char *data = NULL;
            XGetWindowProperty(dpy, w, copydata, 0, 1 << 20, True, AnyPropertyType, &type, &format, &length, &after, &data);
            for (unsigned long i = 0; data && i < length; i += strlen((char *)data + i) + 1)
                puts((char *)data + i);
            if (data)
                XFree(data);
        }
    }
    XCloseDisplay(dpy);
    return 0;
}
