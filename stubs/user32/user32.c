/*
 * Stand-in for Windows' user32.dll on an X server (Xvfb), so that the program's own window code
 * runs under Mono. Not Windows' user32: a top-level window is an X window whose parent is the
 * root, and an HWND is its X id. Only the functions the program calls are here. stubs/build
 * builds it into stubs/out under the three names the program's DllImports use.
 */
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <iconv.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef unsigned long HWND;
typedef uint16_t WCHAR;

#define WM_CLOSE 0x10
#define WM_COPYDATA 0x4A

typedef struct
{
    void *dwData;
    int cbData;
    char *lpData;
} COPYDATASTRUCT;

typedef int (*WNDENUMPROC)(HWND hWnd, int lParam);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static int (*previous_handler)(Display *, XErrorEvent *);

/* A window that has just closed must not end the process: errors on this connection are dropped. */
static int ignore_own_errors(Display *display, XErrorEvent *error)
{
    return display == dpy || !previous_handler ? 0 : previous_handler(display, error);
}

/* Every exported function runs between enter and leave: calls come from several threads. The
 * error handler is set again each time, since Mono's Windows Forms sets its own when it starts. */
static Display *enter(void)
{
    pthread_mutex_lock(&lock);
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    int (*handler)(Display *, XErrorEvent *) = XSetErrorHandler(ignore_own_errors);
    if (handler != ignore_own_errors)
        previous_handler = handler;
    return dpy;
}

static void leave(void)
{
    if (dpy)
        XSync(dpy, False);
    pthread_mutex_unlock(&lock);
}

static Atom atom(const char *name)
{
    return XInternAtom(dpy, name, False);
}

/* The top-level windows, topmost first; the caller frees the list with XFree. */
static Window *top_level(unsigned int *count)
{
    Window root, parent, *children = NULL;
    *count = 0;
    if (!XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, count))
        return NULL;
    for (unsigned int i = 0; i < *count / 2; i++)
    {
        Window top = children[*count - 1 - i];
        children[*count - 1 - i] = children[i];
        children[i] = top;
    }
    return children;
}

static char *text_property(Window w, const char *name)
{
    Atom type;
    int format;
    unsigned long length, after;
    unsigned char *data = NULL;
    char *text = NULL;
    if (XGetWindowProperty(dpy, w, atom(name), 0, 65536, False, AnyPropertyType, &type, &format,
                           &length, &after, &data) == Success && data && format == 8)
        text = strndup((char *)data, length);
    if (data)
        XFree(data);
    return text;
}

/* The title in UTF-8: _NET_WM_NAME, else WM_NAME, else empty. The caller frees it. */
static char *title(Window w)
{
    char *text = text_property(w, "_NET_WM_NAME");
    if (!text)
        text = text_property(w, "WM_NAME");
    return text ? text : strdup("");
}

/* The class part of WM_CLASS, else empty. The caller frees it. */
static char *class_name(Window w)
{
    XClassHint hint = {NULL, NULL};
    char *text = NULL;
    if (XGetClassHint(dpy, w, &hint))
        text = strdup(hint.res_class ? hint.res_class : "");
    if (hint.res_name)
        XFree(hint.res_name);
    if (hint.res_class)
        XFree(hint.res_class);
    return text ? text : strdup("");
}

/* Converts with iconv into out, stopping before the first character that does not fit in size
 * bytes; returns the bytes written. */
static size_t convert(const char *to, const char *from, const char *in, size_t length, char *out, size_t size)
{
    iconv_t cd = iconv_open(to, from);
    char *source = (char *)in, *target = out;
    size_t left = size;
    iconv(cd, &source, &length, &target, &left);
    iconv_close(cd);
    return size - left;
}

/* A UTF-16 argument as UTF-8, NULL for NULL. The caller frees it. */
static char *utf8(const WCHAR *text)
{
    size_t length = 0;
    if (!text)
        return NULL;
    while (text[length])
        length++;
    char *out = malloc(length * 3 + 1);
    out[convert("UTF-8", "UTF-16LE", (const char *)text, length * 2, out, length * 3)] = 0;
    return out;
}

static int copy_utf16(char *text, WCHAR *buffer, int max)
{
    int count = 0;
    if (max > 0)
    {
        count = convert("UTF-16LE", "UTF-8", text, strlen(text), (char *)buffer, (size_t)(max - 1) * 2) / 2;
        buffer[count] = 0;
    }
    free(text);
    return count;
}

static HWND find(const char *class, const char *name)
{
    unsigned int count;
    HWND found = 0;
    if (!enter())
        return leave(), 0;
    Window *list = top_level(&count);
    for (unsigned int i = 0; i < count && !found; i++)
    {
        char *c = class_name(list[i]), *t = title(list[i]);
        if ((!class || !strcmp(class, c)) && (!name || !strcmp(name, t)))
            found = list[i];
        free(c);
        free(t);
    }
    if (list)
        XFree(list);
    leave();
    return found;
}

int EnumWindows(WNDENUMPROC callback, int lParam)
{
    unsigned int count = 0;
    Window *list = enter() ? top_level(&count) : NULL;
    leave();
    for (unsigned int i = 0; i < count && callback(list[i], lParam); i++)
        ;
    if (list)
        XFree(list);
    return 1;
}

int GetWindowTextW(HWND hWnd, WCHAR *lpString, int nMaxCount)
{
    char *text = enter() ? title(hWnd) : strdup("");
    leave();
    return copy_utf16(text, lpString, nMaxCount);
}

int GetClassNameW(HWND hWnd, WCHAR *lpString, int nMaxCount)
{
    char *text = enter() ? class_name(hWnd) : strdup("");
    leave();
    return copy_utf16(text, lpString, nMaxCount);
}

int GetWindowText(HWND hWnd, char *lpString, int nMaxCount)
{
    int count = 0;
    char *text = enter() ? title(hWnd) : strdup("");
    leave();
    if (nMaxCount > 0)
    {
        count = convert("UTF-8", "UTF-8", text, strlen(text), lpString, nMaxCount - 1);
        lpString[count] = 0;
    }
    free(text);
    return count;
}

int IsWindowVisible(HWND hWnd)
{
    XWindowAttributes attributes;
    int visible = enter() && XGetWindowAttributes(dpy, hWnd, &attributes) && attributes.map_state == IsViewable;
    leave();
    return visible;
}

HWND FindWindow(const char *lpClassName, const char *lpWindowName)
{
    return find(lpClassName, lpWindowName);
}

HWND FindWindowW(const WCHAR *lpClassName, const WCHAR *lpWindowName)
{
    char *class = utf8(lpClassName), *name = utf8(lpWindowName);
    HWND found = find(class, name);
    free(class);
    free(name);
    return found;
}

HWND GetForegroundWindow(void)
{
    Window focus = None, root, parent, *children;
    unsigned int count;
    int revert;
    if (enter())
    {
        XGetInputFocus(dpy, &focus, &revert);
        if (focus == PointerRoot)
            focus = None;
        while (focus != None && XQueryTree(dpy, focus, &root, &parent, &children, &count))
        {
            if (children)
                XFree(children);
            if (parent == root)
                break;
            focus = parent;
        }
    }
    leave();
    return focus;
}

int SetForegroundWindow(HWND hWnd)
{
    if (enter())
    {
        XRaiseWindow(dpy, hWnd);
        XSetInputFocus(dpy, hWnd, RevertToPointerRoot, CurrentTime);
    }
    leave();
    return hWnd != 0;
}

int GetWindowThreadProcessId(HWND hWnd, int *lpdwProcessId)
{
    Atom type;
    int format;
    unsigned long length, after;
    unsigned char *data = NULL;
    int pid = 0;
    if (enter() && XGetWindowProperty(dpy, hWnd, atom("_NET_WM_PID"), 0, 1, False, XA_CARDINAL, &type,
                                      &format, &length, &after, &data) == Success && data && length == 1)
        pid = (int)*(unsigned long *)data;
    if (data)
        XFree(data);
    leave();
    if (lpdwProcessId)
        *lpdwProcessId = pid;
    return pid;
}

/* WM_COPYDATA appends the cbData bytes at lpData to the target's property "WM_COPYDATA", where
 * the window stand-in reads them; WM_CLOSE sends the target WM_DELETE_WINDOW. */
long SendMessage(HWND hWnd, int Msg, long wParam, void *lParam)
{
    long result = 0;
    if (enter() && Msg == WM_COPYDATA && lParam)
    {
        COPYDATASTRUCT *data = lParam;
        XChangeProperty(dpy, hWnd, atom("WM_COPYDATA"), XA_STRING, 8, PropModeAppend,
                        (unsigned char *)data->lpData, data->cbData);
        result = 1;
    }
    else if (dpy && Msg == WM_CLOSE)
    {
        XEvent event = {0};
        event.xclient.type = ClientMessage;
        event.xclient.window = hWnd;
        event.xclient.message_type = atom("WM_PROTOCOLS");
        event.xclient.format = 32;
        event.xclient.data.l[0] = atom("WM_DELETE_WINDOW");
        event.xclient.data.l[1] = CurrentTime;
        XSendEvent(dpy, hWnd, False, NoEventMask, &event);
    }
    leave();
    return result;
}
