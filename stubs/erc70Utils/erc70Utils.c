/*
 * Stand-in for erc70Utils.dll, the native library behind the option licences of the IDE
 * (ecCore's DllImports, used by COptions). The licence key device and the code generator it
 * holds can't be had, so this stand-in reports no licence: no USB key is present, and no key or
 * enable code is produced (the buffers come back zeroed). The licence checks of COptions stay in
 * force.
 */
#include <string.h>

#define NO_KEY 1

/* Mode of the key library; 0 is the normal mode. */
int GetMode(void)
{
    return 0;
}

/* Enable code of an option for a key code: none is produced. */
int GetInfo1(int optionID, const char *keyCode, unsigned char *data)
{
    (void)optionID;
    (void)keyCode;
    if (data)
        memset(data, 0, 100);
    return NO_KEY;
}

/* Key code of a controller from its serial number and MAC address: none is produced. */
int GetInfo2(const char *serialNumber, const char *macAddress, unsigned char *data)
{
    (void)serialNumber;
    (void)macAddress;
    if (data)
        memset(data, 0, 100);
    return NO_KEY;
}

/* Option flags stored on the USB key: there is no key. */
int GetInfo3(int address, int count, unsigned char *data)
{
    (void)address;
    if (data && count > 0)
        memset(data, 0, (size_t)count);
    return NO_KEY;
}

/* Product ID of the USB key: there is no key. */
int GetInfo4(unsigned char *data)
{
    if (data)
        memset(data, 0, 32);
    return NO_KEY;
}

/* Writes option flags to the USB key: there is no key. */
int SetInfo1(int address, int count, unsigned char *data)
{
    (void)address;
    (void)count;
    (void)data;
    return NO_KEY;
}
