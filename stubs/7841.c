/*
 * Stand-in for the CAN card's native driver library (7841.dll), for machines without the card.
 * Built by src/CSharpSample/CSharpSample.csproj as lib7841.so beside the program, which is where
 * Mono looks for DllImport("7841.dll"). It holds only the calls that Form1 makes.
 *
 * One card, card 0, with two ports wired to each other: a frame sent on one port is queued on the
 * other and signals that port's receive event. A remote frame (rtr set) goes out without its data
 * bytes, as on the bus, so they arrive as zero. CAN_PORTS (default 2) sets how many ports the card
 * has, so that 1 or 0 leaves port 1 or port 0 missing.
 *
 * The receive event must be a handle that Mono's WaitHandle can wait on, so it is made and set
 * through corlib's System.Threading.NativeEventCalls, called with Mono's embedding functions,
 * which the mono executable exports.
 */
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

#define NoError                0
#define Error_Invalid_Handle  -1
#define Error_Send_Message    -2
#define Error_Receive_Message -3

#define PORTS      2
#define QUEUE_SIZE 256

typedef struct
{
    unsigned short mode;
    unsigned int accCode;
    unsigned int accMask;
    unsigned short baudrate;
    unsigned char brp, tseg1, tseg2, sjw, sam;
} PORT_STRUCT;

typedef struct
{
    unsigned int CAN_ID;
    unsigned char rtr;
    unsigned char len;
    unsigned char data[8];
    unsigned int time;
    unsigned char reserved;
} CAN_PACKET;

/* Mono's embedding functions, resolved from the mono executable when the library is loaded. */
typedef struct _MonoObject MonoObject;
extern void *mono_get_corlib(void);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);

static struct
{
    int open;
    void *event;
    CAN_PACKET queue[QUEUE_SIZE];
    int head, count;
} ports[PORTS];

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void *event_method(const char *name, int param_count)
{
    void *klass = mono_class_from_name(mono_get_corlib(), "System.Threading", "NativeEventCalls");
    return mono_class_get_method_from_name(klass, name, param_count);
}

/* A new auto-reset event, not set: CreateEvent_internal(false, false, null, out error). */
static void *create_event(void)
{
    unsigned char manual = 0, initial = 0;
    int error = 0;
    void *args[] = { &manual, &initial, NULL, &error };
    return *(void **)mono_object_unbox(mono_runtime_invoke(event_method("CreateEvent_internal", 4), NULL, args, NULL));
}

static void set_event(void *event)
{
    void *args[] = { &event };
    mono_runtime_invoke(event_method("SetEvent_internal", 1), NULL, args, NULL);
}

static int port_count(void)
{
    const char *value = getenv("CAN_PORTS");
    return value ? atoi(value) : PORTS;
}

static int valid(int handle)
{
    return handle >= 0 && handle < PORTS && ports[handle].open;
}

int CanOpenDriver(int card, int port)
{
    if (card != 0 || port < 0 || port >= PORTS || port >= port_count())
        return Error_Invalid_Handle;
    pthread_mutex_lock(&lock);
    ports[port].open = 1;
    ports[port].head = ports[port].count = 0;
    pthread_mutex_unlock(&lock);
    return port;
}

int CanCloseDriver(int handle)
{
    if (!valid(handle))
        return Error_Invalid_Handle;
    pthread_mutex_lock(&lock);
    ports[handle].open = 0;
    ports[handle].event = NULL;    /* The caller owns the event and closes it. */
    pthread_mutex_unlock(&lock);
    return NoError;
}

int CanConfigPort(int handle, PORT_STRUCT *port_struct)
{
    return valid(handle) ? NoError : Error_Invalid_Handle;
}

int CanGetReceiveEvent(int handle, void **hevent)
{
    if (!valid(handle))
        return Error_Invalid_Handle;
    if (!ports[handle].event)
        ports[handle].event = create_event();
    *hevent = ports[handle].event;
    return NoError;
}

/* The frame goes out on the wire to the other port, which takes it only while it is open. */
int CanSendMsg(int handle, CAN_PACKET *packet)
{
    int result = Error_Send_Message;
    if (!valid(handle))
        return Error_Invalid_Handle;
    pthread_mutex_lock(&lock);
    int peer = handle ^ 1;
    if (ports[peer].open && ports[peer].count < QUEUE_SIZE)
    {
        CAN_PACKET *frame = &ports[peer].queue[(ports[peer].head + ports[peer].count++) % QUEUE_SIZE];
        *frame = *packet;
        if (frame->rtr)
            memset(frame->data, 0, sizeof frame->data);
        if (ports[peer].event)
            set_event(ports[peer].event);
        result = NoError;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int CanGetRcvCnt(int handle)
{
    if (!valid(handle))
        return Error_Invalid_Handle;
    pthread_mutex_lock(&lock);
    int count = ports[handle].count;
    pthread_mutex_unlock(&lock);
    return count;
}

int CanRcvMsg(int handle, CAN_PACKET *packet)
{
    int result = Error_Receive_Message;
    if (!valid(handle))
        return Error_Invalid_Handle;
    pthread_mutex_lock(&lock);
    if (ports[handle].count > 0)
    {
        *packet = ports[handle].queue[ports[handle].head];
        ports[handle].head = (ports[handle].head + 1) % QUEUE_SIZE;
        ports[handle].count--;
        result = NoError;
    }
    pthread_mutex_unlock(&lock);
    return result;
}
