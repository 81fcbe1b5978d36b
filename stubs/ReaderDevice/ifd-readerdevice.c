/* Stands in for the reader's own PC/SC driver (CCID): pcscd loads this driver for the readers of
 * reader.conf, and it hands every call on to vsmartcard's vpcd driver (libifdvpcd.so), whose
 * virtual card (readerdevice.py) plays the reader. vpcd keeps one reader's state in globals and
 * pcscd tells readers of one driver apart by name only, so each reader has its own copy of this
 * driver (libifdreaderdevice-<n>.so), which loads its own copy of vpcd (libifdvpcd-<n>.so;
 * build.sh). vpcd gives two slots and answers neither the vendor attribute, the channel id nor
 * SCardControl; here the reader has one slot, the vendor is the one DEVICENAME names after ';'
 * ("/dev/null:0x8C8B;HID"), the channel is USB (as a CCID driver gives it: 0x0020 in the high word,
 * bus and address, here 0, in the low one), and the escape command (SCardControl 0x42000001) goes
 * to the card like an APDU. */
#define _GNU_SOURCE
#include <stdio.h>
#include <dlfcn.h>
#include <string.h>

typedef unsigned long DWORD;
typedef DWORD *PDWORD;
typedef unsigned char UCHAR;
typedef UCHAR *PUCHAR;
typedef long RESPONSECODE;
typedef struct { DWORD Protocol; DWORD Length; } SCARD_IO_HEADER;

#define IFD_SUCCESS 0
#define IFD_ERROR_TAG 600
#define IFD_COMMUNICATION_ERROR 612
#define IFD_ERROR_NOT_SUPPORTED 614
#define SCARD_ATTR_VENDOR_NAME 0x00010100
#define SCARD_ATTR_CHANNEL_ID 0x00020110
#define TAG_IFD_SLOTS_NUMBER 0x0FAE
#define IOCTL_CCID_ESCAPE 0x42000001

static void *vpcd;
static char vendor[64];

static void *real(DWORD Lun, const char *name)
{
    if (!vpcd) {
        Dl_info self;
        char path[512];
        dladdr((void *)real, &self);
        const char *n = strrchr(self.dli_fname, '-');
        snprintf(path, sizeof path, "%.*s/libifdvpcd%s", (int)(strrchr(self.dli_fname, '/') - self.dli_fname),
                 self.dli_fname, n ? n : ".so");
        vpcd = dlopen(path, RTLD_LAZY | RTLD_LOCAL);
    }
    return vpcd ? dlsym(vpcd, name) : NULL;
}

#define FORWARD(name, params, ...) \
    RESPONSECODE (*f)params = (RESPONSECODE (*)params)real(Lun, name); \
    return f ? f(__VA_ARGS__) : IFD_COMMUNICATION_ERROR

RESPONSECODE IFDHCreateChannelByName(DWORD Lun, char *DeviceName)
{
    char device[256];
    strncpy(device, DeviceName + (DeviceName[0] == '"'), sizeof device - 1); /* pcscd keeps the quotes */
    device[sizeof device - 1] = 0;
    if (strchr(device, '"'))
        *strchr(device, '"') = 0;
    char *sep = strchr(device, ';');
    if (sep) {
        *sep = 0;
        strncpy(vendor, sep + 1, sizeof vendor - 1);
    }
    FORWARD("IFDHCreateChannelByName", (DWORD, char *), Lun, device);
}

RESPONSECODE IFDHCreateChannel(DWORD Lun, DWORD Channel) { FORWARD("IFDHCreateChannel", (DWORD, DWORD), Lun, Channel); }
RESPONSECODE IFDHCloseChannel(DWORD Lun) { FORWARD("IFDHCloseChannel", (DWORD), Lun); }
RESPONSECODE IFDHICCPresence(DWORD Lun) { FORWARD("IFDHICCPresence", (DWORD), Lun); }

RESPONSECODE IFDHSetCapabilities(DWORD Lun, DWORD Tag, DWORD Length, PUCHAR Value)
{
    FORWARD("IFDHSetCapabilities", (DWORD, DWORD, DWORD, PUCHAR), Lun, Tag, Length, Value);
}

RESPONSECODE IFDHSetProtocolParameters(DWORD Lun, DWORD Protocol, UCHAR Flags, UCHAR PTS1, UCHAR PTS2, UCHAR PTS3)
{
    FORWARD("IFDHSetProtocolParameters", (DWORD, DWORD, UCHAR, UCHAR, UCHAR, UCHAR), Lun, Protocol, Flags, PTS1, PTS2, PTS3);
}

RESPONSECODE IFDHPowerICC(DWORD Lun, DWORD Action, PUCHAR Atr, PDWORD AtrLength)
{
    FORWARD("IFDHPowerICC", (DWORD, DWORD, PUCHAR, PDWORD), Lun, Action, Atr, AtrLength);
}

RESPONSECODE IFDHTransmitToICC(DWORD Lun, SCARD_IO_HEADER SendPci, PUCHAR TxBuffer, DWORD TxLength,
                               PUCHAR RxBuffer, PDWORD RxLength, SCARD_IO_HEADER *RecvPci)
{
    FORWARD("IFDHTransmitToICC", (DWORD, SCARD_IO_HEADER, PUCHAR, DWORD, PUCHAR, PDWORD, SCARD_IO_HEADER *),
            Lun, SendPci, TxBuffer, TxLength, RxBuffer, RxLength, RecvPci);
}

RESPONSECODE IFDHGetCapabilities(DWORD Lun, DWORD Tag, PDWORD Length, PUCHAR Value)
{
    const char *name = vendor;
    if (Tag == TAG_IFD_SLOTS_NUMBER && *Length >= 1) { /* the reader has one slot, its own */
        Value[0] = 1;
        *Length = 1;
        return IFD_SUCCESS;
    }
    if (Tag == SCARD_ATTR_VENDOR_NAME && name[0]) {
        DWORD n = strlen(name);
        if (*Length < n)
            return IFD_ERROR_TAG;
        memcpy(Value, name, n);
        *Length = n;
        return IFD_SUCCESS;
    }
    if (Tag == SCARD_ATTR_CHANNEL_ID) {
        if (*Length < 4)
            return IFD_ERROR_TAG;
        unsigned int channel = 0x0020u << 16;
        memcpy(Value, &channel, 4);
        *Length = 4;
        return IFD_SUCCESS;
    }
    FORWARD("IFDHGetCapabilities", (DWORD, DWORD, PDWORD, PUCHAR), Lun, Tag, Length, Value);
}

RESPONSECODE IFDHControl(DWORD Lun, DWORD dwControlCode, PUCHAR TxBuffer, DWORD TxLength,
                         PUCHAR RxBuffer, DWORD RxLength, PDWORD pdwBytesReturned)
{
    if (dwControlCode != IOCTL_CCID_ESCAPE) {
        FORWARD("IFDHControl", (DWORD, DWORD, PUCHAR, DWORD, PUCHAR, DWORD, PDWORD),
                Lun, dwControlCode, TxBuffer, TxLength, RxBuffer, RxLength, pdwBytesReturned);
    }
    SCARD_IO_HEADER pci = { 1, sizeof(SCARD_IO_HEADER) }, received = pci;
    DWORD length = RxLength;
    RESPONSECODE rc = IFDHTransmitToICC(Lun, pci, TxBuffer, TxLength, RxBuffer, &length, &received);
    *pdwBytesReturned = rc == IFD_SUCCESS ? length : 0;
    return rc;
}
