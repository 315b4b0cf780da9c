/*
 * Stand-in for StrFormatByteSize from Windows' Shlwapi.dll, which formMain calls through
 * DllImport to show a file's size in short form. It is not the Windows library: it is built
 * as libShlwapi.so, where Mono looks for "Shlwapi.dll" off Windows, and exports only that one
 * function, with the signature formMain declares (CharSet.Auto is UTF-8 under Mono).
 *
 * Sizes under 1024 bytes print as "532 bytes"; larger ones are divided by 1024 until under
 * 1000 and printed with three significant digits, cut rather than rounded: "1.50 KB",
 * "12.0 MB", "123 GB". It returns the length written.
 */
#include <stdio.h>

int StrFormatByteSize(long long size, char *buffer, int bufferSize)
{
    static const char *units[] = { "KB", "MB", "GB", "TB", "PB", "EB" };
    double value = (double)size;
    int unit = -1;
    long long scale, digits;

    if (size < 1024)
        return snprintf(buffer, bufferSize, "%lld bytes", size);
    do
    {
        value /= 1024;
        unit++;
    } while (value >= 1000 && unit < 5);
    scale = value < 10 ? 100 : value < 100 ? 10 : 1;
    digits = (long long)(value * scale);
    if (scale == 1)
        return snprintf(buffer, bufferSize, "%lld %s", digits, units[unit]);
    return snprintf(buffer, bufferSize, "%lld.%0*lld %s", digits / scale, scale == 100 ? 2 : 1,
        digits % scale, units[unit]);
}
