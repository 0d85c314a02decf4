/*
 * Stand-in for Windows' WinINet (wininet.dll), built as libwininet.so for Mono: InternetSetOption only
 * succeeds, since there is no Internet Explorer session to end here.
 */
int InternetSetOption(void *hInternet, int dwOption, void *lpBuffer, int dwBufferLength)
{
    return 1;
}
