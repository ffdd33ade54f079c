/*
 * Stand-in for the native ICA stack library (libisacs.so) that the agent's stack control loads.
 * It exports the entry points the agent calls: the callback setters, the server tap and the stack
 * control calls (prepare, cancel, disconnect, log off, message, restart, rendezvous, queries). The tap is a
 * Unix socket (path from OBROTRO_ISAC_TAP) on which a simulated ICA stack sends one line per event:
 *   LISTENER <protocol> <0|1> [<port> [<udp-port>]]
 *                                        a listener goes down or up, on the ports the stack answers
 *                                        preparations with (a UDP port turns HDX over UDP on)
 *   CONNECT <protocol> <client-address> <client-name> <ticket-hash-hex> <session-key>...
 *                                        a client connects to an up listener; the agent validates it
 *   EVENT <session-key> <event> <reason> a validated session logs on, disconnects, reconnects or logs off
 *   APP <session-key> <browser-name>     a session starts a published application
 *   SHUTDOWN                             the stack service stops; the tap closes
 * The library keeps the listeners and the sessions prepared (dropped when not connected within their
 * timeout, in seconds; 0 keeps them) and validated, calls the agent back through the registered
 * callbacks, and answers each line with one line. Disconnects and logoffs the agent asks for are
 * reported back through the session event callback. A message to a session and a restart request are
 * written to the simulated stack's connection as one line each:
 *   MESSAGE <session-key> <style> <timeout> <title>: <text>
 *   RESTART
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <pthread.h>
#include <time.h>
#include <pwd.h>
#include <resolv.h>
#include <sys/socket.h>
#include <sys/un.h>

#define GUID_LENGTH 36
#define MAX_KEYS 8
#define MAX_SESSIONS 64

#define CTXSTATUS_SUCCESS 0x0
#define CTXSTATUS_NOT_READY 0x12
#define CTXSTATUS_WINSTATION_NOT_FOUND 0x22
#define CTXSTATUS_NOT_CONNECTED 0x28
#define CTXSTATUS_INVALID_PARAMETER 0x46
#define CTXSTATUS_USERID_NOT_FOUND 0x7b
#define CTXSTATUS_TOOMANY 0xc0
#define SESSION_EVENT_DISCONNECT 1
#define SESSION_EVENT_LOGOFF 3
#define SESSION_EVENT_REASON_ADMIN 2

typedef struct {
    unsigned int LaunchRefHashLength;
    unsigned char LaunchRefHash[64];
    unsigned int TicketHashLength;
    unsigned char TicketHash[64];
    int SessionKeyCount;
    char SessionKeys[MAX_KEYS * (GUID_LENGTH + 1)];
    char ClientAddress[256];
    char ClientName[256];
    char BrowserName[256];
    char UserSid[184];
    int ClientAddressType;
    int Protocol;
    unsigned int ClientHardwareID;
    unsigned int RdsCalId;
} ISAC_CONNECTION_DETAILS_PI;

typedef struct {
    int EncryptedPasswordLen;
    void *EncryptedPassword;
    char SessionKey[64];
    char UserName[256];
    char Domain[256];
    char LicenseMessageTitle[256];
    char LicenseMessage[1024];
    char BrokeredUserSid[184];
    int IsReconnect;
    unsigned int CredSecAlgorithm;
    int EncryptionLevel;
    int ValidateResult;
    int ConnectionMode;
    int IsSessionToLinger;
    int CredentialsType;
} VALIDATION_RESULT3;

typedef struct {
    char BrowserName[256];
} ISAC_IS_PUBLISHED_APP;

typedef struct {
    int Encryption;
    int ConfiguredFTAsSize;
    int ConfiguredFTAsCount;
    void *ConfiguredFTAs;
    int AllowedUsersSize;
    int AllowedUsersCount;
    void *AllowedUsers;
    char DisplayName[256];
    char CommandLineExecutable[256];
    char CommandLineArguments[1024];
    char WorkingDirectory[256];
    int CpuPriorityLevel;
    int AudioRequired;
    int WaitForPrinterCreation;
} APP_LAUNCH_INFO2;

typedef struct {
    unsigned int IcaRdpPort, CgpPort, SslPort, Html5Port;
    char IpAddress[255];
    int IpAddressType;
} ProtocolIPPortDetails;

typedef struct {
    unsigned int UdpIcaPort, UdpCgpPort, UdpDtlsPort, UdpHtml5Port;
    int HdxOverUdp;
} ProtocolUdpPortDetails;

typedef struct {
    unsigned int supported_protocols;
    char stack_version[32];
    unsigned int stack_capabilities;
    unsigned int stack_max_cred_sec_alg;
} ISAC_STACK_CAPS;

typedef struct {
    int UID;
    char SID[184];
    unsigned int ticket_cache_env_size;
    char *TicketCacheEnv;
} ISAC_USER_INFO;

typedef struct {
    unsigned int Status;
} RendezvousDetails;

typedef VALIDATION_RESULT3 (*validate_connection3_callback)(ISAC_CONNECTION_DETAILS_PI);
typedef void (*service_shutdown_callback)(void);
typedef int (*is_published_app_callback)(ISAC_IS_PUBLISHED_APP);
typedef void (*notify_session_event_callback)(const char *, int, int, int);
typedef void (*notify_connect_event_callback)(int);
typedef void (*notify_app_event_callback)(const char *, int, const char *);
typedef void (*notify_listener_state_change_callback)(int, int);
typedef void *(*get_app_launch_info_callback)(const char *);
typedef APP_LAUNCH_INFO2 (*get_app_launch_info2_callback)(const char *);

static validate_connection3_callback validate3;
static service_shutdown_callback shutdown_service;
static is_published_app_callback is_published_app;
static notify_session_event_callback notify_session_event;
static notify_connect_event_callback notify_connect_event;
static notify_app_event_callback notify_app_event;
static notify_listener_state_change_callback notify_listener_state_change;
static get_app_launch_info2_callback get_app_launch_info2;

static struct { int up; unsigned int port, udp_port; } listeners[3];
static struct { char key[GUID_LENGTH + 1]; int validated; time_t deadline; char user[256]; } sessions[MAX_SESSIONS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int tap_client = -1;
static unsigned int stack_features, hash_crypt_method;
static char rendezvous_gateway[300];

void IsacAgentServerSetValidateConnection3Callback(validate_connection3_callback fn) { validate3 = fn; }
void IsacAgentServerSetServiceShutdownCallback(service_shutdown_callback fn) { shutdown_service = fn; }
void IsacAgentServerSetIsPublishedAppCallback(is_published_app_callback fn) { is_published_app = fn; }
void IsacAgentServerSetNotifySessionEventCallback(notify_session_event_callback fn) { notify_session_event = fn; }
void IsacAgentServerSetNotifyConnectEventCallback(notify_connect_event_callback fn) { notify_connect_event = fn; }
void IsacAgentServerSetNotifyAppEventCallback(notify_app_event_callback fn) { notify_app_event = fn; }
void IsacAgentServerSetNotifyListenerStateChangeCallback(notify_listener_state_change_callback fn) { notify_listener_state_change = fn; }
void IsacAgentServerSetGetAppLaunchInfoCallback(get_app_launch_info_callback fn) { (void)fn; }
void IsacAgentServerSetGetAppLaunchInfo2Callback(get_app_launch_info2_callback fn) { get_app_launch_info2 = fn; }

/* The slot of a session the stack holds, or -1; with add, a free slot is taken for it. A preparation
 * not connected by its deadline is dropped. Called with the lock held. */
static int session_slot(const char *key, int add)
{
    int free_slot = -1;
    for (int i = 0; i < MAX_SESSIONS; i++) {
        if (!sessions[i].validated && sessions[i].deadline && time(NULL) >= sessions[i].deadline)
            sessions[i].key[0] = 0;
        if (key && key[0] && strcmp(sessions[i].key, key) == 0)
            return i;
        if (!sessions[i].key[0] && free_slot < 0)
            free_slot = i;
    }
    if (!add || free_slot < 0 || !key || !key[0])
        return -1;
    memset(&sessions[free_slot], 0, sizeof sessions[free_slot]);
    snprintf(sessions[free_slot].key, sizeof sessions[free_slot].key, "%s", key);
    return free_slot;
}

static int held(const char *key)
{
    pthread_mutex_lock(&lock);
    int slot = session_slot(key, 0);
    pthread_mutex_unlock(&lock);
    return slot;
}

/* Writes one line to the simulated stack's connection; fails when none is connected. */
static int tap_line(const char *line)
{
    pthread_mutex_lock(&lock);
    int written = tap_client >= 0 && dprintf(tap_client, "%s\n", line) > 0;
    pthread_mutex_unlock(&lock);
    return written ? CTXSTATUS_SUCCESS : CTXSTATUS_NOT_CONNECTED;
}

/* A session event of a session the stack holds, told to the agent; a logoff ends the session. */
static int report_event(const char *key, int event, int reason)
{
    pthread_mutex_lock(&lock);
    int slot = session_slot(key, 0);
    if (slot >= 0 && event == SESSION_EVENT_LOGOFF)
        sessions[slot].key[0] = 0;
    pthread_mutex_unlock(&lock);
    if (slot < 0)
        return CTXSTATUS_WINSTATION_NOT_FOUND;
    if (notify_session_event)
        notify_session_event(key, event, reason, 0);
    return CTXSTATUS_SUCCESS;
}

static void connect_client(char *args, char *reply, size_t size)
{
    ISAC_CONNECTION_DETAILS_PI details;
    memset(&details, 0, sizeof details);
    char *protocol = strtok(args, " "), *address = strtok(NULL, " "), *name = strtok(NULL, " "), *hash = strtok(NULL, " ");
    if (!protocol || !address || !name || !hash) {
        snprintf(reply, size, "ERROR usage");
        return;
    }
    details.Protocol = atoi(protocol);
    if (!listeners[details.Protocol % 3].up) {
        snprintf(reply, size, "NOLISTENER");
        return;
    }
    snprintf(details.ClientAddress, sizeof details.ClientAddress, "%s", address);
    snprintf(details.ClientName, sizeof details.ClientName, "%s", name);
    for (size_t i = 0; hash[2 * i] && hash[2 * i + 1] && i < sizeof details.TicketHash; i++, details.TicketHashLength++)
        sscanf(hash + 2 * i, "%2hhx", &details.TicketHash[i]);
    for (char *key; (key = strtok(NULL, " ")) && details.SessionKeyCount < MAX_KEYS; details.SessionKeyCount++)
        snprintf(details.SessionKeys + details.SessionKeyCount * (GUID_LENGTH + 1), GUID_LENGTH + 1, "%s", key);
    if (notify_connect_event)
        notify_connect_event(details.Protocol);
    VALIDATION_RESULT3 result = validate3(details);
    free(result.EncryptedPassword);
    if (result.ValidateResult != 1) {
        snprintf(reply, size, "DENY");
        return;
    }
    pthread_mutex_lock(&lock);
    int slot = session_slot(result.SessionKey, 1);
    if (slot >= 0) {
        sessions[slot].validated = 1;
        snprintf(sessions[slot].user, sizeof sessions[slot].user, "%s", result.UserName);
    }
    pthread_mutex_unlock(&lock);
    snprintf(reply, size, "ALLOW %s %s %s %d", result.SessionKey, result.UserName, result.Domain, result.IsReconnect);
}

static void session_event(char *args, char *reply, size_t size)
{
    char *key = strtok(args, " "), *event = strtok(NULL, " "), *reason = strtok(NULL, " ");
    int status = key && event && reason ? report_event(key, atoi(event), atoi(reason)) : CTXSTATUS_WINSTATION_NOT_FOUND;
    snprintf(reply, size, status == CTXSTATUS_SUCCESS ? "OK" : "UNKNOWN");
}

static void start_app(char *args, char *reply, size_t size)
{
    char *key = strtok(args, " "), *browser = strtok(NULL, " ");
    ISAC_IS_PUBLISHED_APP app;
    if (!key || !browser || held(key) < 0) {
        snprintf(reply, size, "UNKNOWN");
        return;
    }
    snprintf(app.BrowserName, sizeof app.BrowserName, "%s", browser);
    if (!is_published_app(app)) {
        snprintf(reply, size, "NOAPP");
        return;
    }
    APP_LAUNCH_INFO2 info = get_app_launch_info2(browser);
    free(info.ConfiguredFTAs);
    free(info.AllowedUsers);
    notify_app_event(key, 0, browser);
    snprintf(reply, size, "APP %s %s", info.CommandLineExecutable, info.CommandLineArguments);
}

int IsacAgentServerCreateServerTap(void)
{
    const char *path = getenv("OBROTRO_ISAC_TAP");
    struct sockaddr_un addr = { .sun_family = AF_UNIX };
    snprintf(addr.sun_path, sizeof addr.sun_path, "%s", path ? path : "/tmp/obrotro-isac.tap");
    unlink(addr.sun_path);
    int fd = socket(AF_UNIX, SOCK_STREAM, 0);
    if (fd < 0 || bind(fd, (struct sockaddr *)&addr, sizeof addr) < 0 || listen(fd, 8) < 0) {
        perror("isacs: server tap");
        if (fd >= 0)
            close(fd);
        return -1;
    }
    return fd;
}

void IsacAgentThreadAcceptServerTap(int fd)
{
    int running = fd >= 0;
    while (running) {
        int client = accept(fd, NULL, NULL);
        if (client < 0)
            break;
        pthread_mutex_lock(&lock);
        tap_client = client;
        pthread_mutex_unlock(&lock);
        FILE *in = fdopen(client, "r");
        char line[2048], reply[1024];
        while (running && fgets(line, sizeof line, in)) {
            line[strcspn(line, "\r\n")] = 0;
            char *args = strchr(line, ' ');
            args = args ? args + 1 : line + strlen(line);
            if (strncmp(line, "LISTENER ", 9) == 0) {
                int protocol = 0, state = 0;
                unsigned int port = 0, udp_port = 0;
                sscanf(args, "%d %d %u %u", &protocol, &state, &port, &udp_port);
                listeners[protocol % 3].up = state;
                listeners[protocol % 3].port = port;
                listeners[protocol % 3].udp_port = udp_port;
                notify_listener_state_change(state, protocol);
                snprintf(reply, sizeof reply, "OK");
            } else if (strncmp(line, "CONNECT ", 8) == 0) {
                connect_client(args, reply, sizeof reply);
            } else if (strncmp(line, "EVENT ", 6) == 0) {
                session_event(args, reply, sizeof reply);
            } else if (strncmp(line, "APP ", 4) == 0) {
                start_app(args, reply, sizeof reply);
            } else if (strcmp(line, "SHUTDOWN") == 0) {
                shutdown_service();
                running = 0;
                snprintf(reply, sizeof reply, "OK");
            } else {
                snprintf(reply, sizeof reply, "ERROR unknown");
            }
            tap_line(reply);
        }
        pthread_mutex_lock(&lock);
        tap_client = -1;
        pthread_mutex_unlock(&lock);
        fclose(in);
    }
    if (fd >= 0)
        close(fd);
}

/* A preparation for a connection to a session: the session is held (until its timeout when not
 * connected) and the answer is this host's name and the protocol listener's ports. */
static int prepare(int protocol, const char *key, int is_reconnect, unsigned int timeout, int *error_code,
                   ProtocolIPPortDetails *endpoint, ProtocolUdpPortDetails *udp)
{
    int status = CTXSTATUS_SUCCESS;
    pthread_mutex_lock(&lock);
    int slot = -1;
    if (protocol < 0 || protocol > 2 || !key || !key[0])
        status = CTXSTATUS_INVALID_PARAMETER;
    else if (!listeners[protocol].up)
        status = CTXSTATUS_NOT_READY;
    else if ((slot = session_slot(key, !is_reconnect)) < 0)
        status = is_reconnect ? CTXSTATUS_WINSTATION_NOT_FOUND : CTXSTATUS_TOOMANY;
    else {
        if (!sessions[slot].validated)
            sessions[slot].deadline = timeout ? time(NULL) + timeout : 0;
        memset(endpoint, 0, sizeof *endpoint);
        gethostname(endpoint->IpAddress, sizeof endpoint->IpAddress - 1);
        endpoint->IpAddressType = 2;
        endpoint->IcaRdpPort = listeners[protocol].port;
        if (udp) {
            memset(udp, 0, sizeof *udp);
            udp->UdpIcaPort = listeners[protocol].udp_port;
            udp->HdxOverUdp = listeners[protocol].udp_port ? 2 : 0;
        }
    }
    pthread_mutex_unlock(&lock);
    *error_code = status;
    return status;
}

int IsacPrepareForConnection(void *ws, int protocol, const char *key, int is_reconnect, unsigned int timeout,
                             const char *client_ip, int address_type, int *error_code, ProtocolIPPortDetails *endpoint)
{
    (void)ws, (void)client_ip, (void)address_type;
    return prepare(protocol, key, is_reconnect, timeout, error_code, endpoint, NULL);
}

int IsacPrepareForConnection2(void *ws, int protocol, const char *key, int is_reconnect, unsigned int timeout,
                              const char *client_ip, int address_type, int *error_code, ProtocolIPPortDetails *endpoint,
                              ProtocolUdpPortDetails *udp)
{
    (void)ws, (void)client_ip, (void)address_type;
    return prepare(protocol, key, is_reconnect, timeout, error_code, endpoint, udp);
}

/* As IsacPrepareForConnection2; rendezvous is enabled once the agent has named a rendezvous gateway. */
int IsacPrepareForConnection3(void *ws, int protocol, const char *key, int is_reconnect, unsigned int timeout,
                              const char *client_ip, int address_type, int *error_code, ProtocolIPPortDetails *endpoint,
                              ProtocolUdpPortDetails *udp, unsigned int *rendezvous_enabled)
{
    (void)ws, (void)client_ip, (void)address_type;
    int status = prepare(protocol, key, is_reconnect, timeout, error_code, endpoint, udp);
    pthread_mutex_lock(&lock);
    *rendezvous_enabled = status == CTXSTATUS_SUCCESS && rendezvous_gateway[0];
    pthread_mutex_unlock(&lock);
    return status;
}

/* A preparation not yet connected is dropped. */
int IsacCancelPrepareForConnection(void *ws, const char *key)
{
    (void)ws;
    pthread_mutex_lock(&lock);
    int slot = session_slot(key, 0), status = CTXSTATUS_WINSTATION_NOT_FOUND;
    if (slot >= 0 && !sessions[slot].validated) {
        sessions[slot].key[0] = 0;
        status = CTXSTATUS_SUCCESS;
    }
    pthread_mutex_unlock(&lock);
    return status;
}

int IsacDisconnectSessionKey(void *ws, const char *key)
{
    (void)ws;
    return report_event(key, SESSION_EVENT_DISCONNECT, SESSION_EVENT_REASON_ADMIN);
}

int IsacLogoffSessionKey(void *ws, const char *key)
{
    (void)ws;
    return report_event(key, SESSION_EVENT_LOGOFF, SESSION_EVENT_REASON_ADMIN);
}

int IsacMsgToSession(void *ws, const char *key, const char *title, const char *message, unsigned int style,
                     unsigned int timeout, int wait, int *popup_result)
{
    (void)ws, (void)wait;
    char line[2048];
    if (held(key) < 0)
        return CTXSTATUS_WINSTATION_NOT_FOUND;
    snprintf(line, sizeof line, "MESSAGE %s %u %u %s: %s", key, style, timeout, title ? title : "", message ? message : "");
    *popup_result = 1; /* POPUP_RESULT_NONE: the stack does not wait for an answer */
    return tap_line(line);
}

int IsacRestartVda(void *ws)
{
    (void)ws;
    return tap_line("RESTART");
}

/* The keys of the sessions the stack holds, GUID_LENGTH + 1 bytes each, in one block the caller frees. */
int IsacEnumerateSessions(void *ws, unsigned int *count, char **keys)
{
    (void)ws;
    pthread_mutex_lock(&lock);
    *count = 0;
    *keys = malloc(MAX_SESSIONS * (GUID_LENGTH + 1));
    for (int i = 0; *keys && i < MAX_SESSIONS; i++)
        if (session_slot(sessions[i].key, 0) == i)
            memcpy(*keys + (*count)++ * (GUID_LENGTH + 1), sessions[i].key, GUID_LENGTH + 1);
    pthread_mutex_unlock(&lock);
    return CTXSTATUS_SUCCESS;
}

/* The local account of a connected session's user. */
int IsacGetUserInfo(void *ws, const char *key, ISAC_USER_INFO *info)
{
    (void)ws;
    char user[256] = "";
    pthread_mutex_lock(&lock);
    int slot = session_slot(key, 0);
    if (slot >= 0 && sessions[slot].validated)
        snprintf(user, sizeof user, "%s", sessions[slot].user);
    pthread_mutex_unlock(&lock);
    struct passwd *account = user[0] ? getpwnam(user) : NULL;
    if (!account)
        return slot < 0 ? CTXSTATUS_WINSTATION_NOT_FOUND : CTXSTATUS_USERID_NOT_FOUND;
    memset(info, 0, sizeof *info);
    info->UID = (int)account->pw_uid;
    return CTXSTATUS_SUCCESS;
}

int IsacSetStackFeatures(void *ws, unsigned int features, unsigned int hash_method)
{
    (void)ws;
    pthread_mutex_lock(&lock);
    stack_features = features;
    hash_crypt_method = hash_method;
    pthread_mutex_unlock(&lock);
    return CTXSTATUS_SUCCESS;
}

/* The protocols with a listener up (one bit each), and the features the agent set. */
int IsacQueryStackCapabilities(void *ws, ISAC_STACK_CAPS *caps)
{
    (void)ws;
    pthread_mutex_lock(&lock);
    memset(caps, 0, sizeof *caps);
    for (int protocol = 0; protocol < 3; protocol++)
        caps->supported_protocols |= listeners[protocol].up ? 1u << protocol : 0;
    snprintf(caps->stack_version, sizeof caps->stack_version, "isacs stand-in");
    caps->stack_capabilities = stack_features;
    caps->stack_max_cred_sec_alg = hash_crypt_method;
    pthread_mutex_unlock(&lock);
    return CTXSTATUS_SUCCESS;
}

int IsacResetThreadNetworkResolverConf(void)
{
    return res_init();
}

/* The stack takes the rendezvous gateway the arguments name; its status is also the call's. */
int IsacPrepareRendezvousConnection(void *ws, int protocol, const char *token, const char *fqdn, unsigned short port,
                                    RendezvousDetails *details)
{
    (void)ws, (void)protocol;
    int status = token && token[0] && fqdn && fqdn[0] && port ? CTXSTATUS_SUCCESS : CTXSTATUS_INVALID_PARAMETER;
    if (status == CTXSTATUS_SUCCESS) {
        pthread_mutex_lock(&lock);
        snprintf(rendezvous_gateway, sizeof rendezvous_gateway, "%s:%u", fqdn, port);
        pthread_mutex_unlock(&lock);
    }
    details->Status = status;
    return status;
}
