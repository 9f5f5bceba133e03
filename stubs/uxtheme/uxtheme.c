/* Stand-in for Windows' uxtheme.dll, which Mono lacks: SetWindowTheme accepts any window and
   theme and reports success (S_OK), so NativeTreeView can be created; Mono draws its own style. */
int SetWindowTheme(void *hwnd, const void *subAppName, const void *subIdList)
{
    return 0;
}
