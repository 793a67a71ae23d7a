/* Stand-in for the COM runtime (ole32.dll) and the registered ActSupportMsg component, which
 * these machines lack. It is not the real component: CoCreateInstance hands out one static object
 * whose GetErrorMessage builds its message from the code that it is given.
 * Build: cc -shared -fPIC -o stubs/libole32.so stubs/ole32.c */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
typedef int32_t HRESULT;
typedef struct { void **vtable; } Object;

#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID CLSID_ActSupportMsgClass = {0x15C5A7A2, 0x53A5, 0x445C, {0xB2, 0x94, 0xF3, 0x83, 0xF9, 0x51, 0xAC, 0x92}};
static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};
static const GUID IID_IActSupportMsg = {0x13D4BA2D, 0x26B4, 0x4194, {0xA9, 0x65, 0x9B, 0x14, 0x84, 0x2D, 0xAB, 0xC8}};

static HRESULT QueryInterface(Object *self, const GUID *riid, void **out)
{
    if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) != 0 && memcmp(riid, &IID_IActSupportMsg, sizeof(GUID)) != 0)
    {
        *out = NULL;
        return E_NOINTERFACE;
    }
    *out = self;
    return 0;
}

/* The object is static, so the reference count is not kept. */
static uint32_t AddRef(Object *self)
{
    return 1;
}

static uint32_t Release(Object *self)
{
    return 1;
}

static HRESULT NotImplemented(void)
{
    return E_NOTIMPL;
}

/* The BSTR is laid out as Mono reads and frees it: a 4-byte byte length, then UTF-16 text and a 0. */
static HRESULT GetErrorMessage(Object *self, int32_t code, uint16_t **message)
{
    char text[40];
    int length = snprintf(text, sizeof text, "Message for error code 0x%X", (uint32_t)code);
    uint32_t *block = malloc(4 + 2 * (length + 1));
    uint16_t *chars = (uint16_t *)(block + 1);
    block[0] = 2 * length;
    for (int i = 0; i <= length; i++)
    {
        chars[i] = (uint8_t)text[i];
    }
    *message = chars;
    return 0;
}

/* IUnknown, the four IDispatch slots, then IActSupportMsg's one method. */
static void *vtable[] = {QueryInterface, AddRef, Release, NotImplemented, NotImplemented, NotImplemented, NotImplemented, GetErrorMessage};
static Object component = {vtable};

HRESULT CoCreateInstance(const GUID *rclsid, void *outer, uint32_t context, const GUID *riid, void **out)
{
    if (memcmp(rclsid, &CLSID_ActSupportMsgClass, sizeof(GUID)) != 0)
    {
        *out = NULL;
        return REGDB_E_CLASSNOTREG;
    }
    return QueryInterface(&component, riid, out);
}
