/*
 * Stand-in for the native ICA stack library (libisacs.so) that the agent's stack control loads.
 * It exports the entry points the agent calls: the callback setters and the server tap. The tap is a
 * Unix socket (path from OBROTRO_ISAC_TAP) on which a simulated ICA stack sends one line per event:
 *   LISTENER <protocol> <0|1>            a listener goes down or up
 *   CONNECT <protocol> <client-address> <client-name> <ticket-hash-hex> <session-key>...
 *                                        a client connects to an up listener; the agent validates it
 *   EVENT <session-key> <event> <reason> a validated session logs on, disconnects, reconnects or logs off
 *   APP <session-key> <browser-name>     a session starts a published application
 *   SHUTDOWN                             the stack service stops; the tap closes
 * The library keeps the listeners and the validated sessions, calls the agent back through the
 * registered callbacks, and answers each line with one line.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/socket.h>
#include <sys/un.h>

#define GUID_LENGTH 36
#define MAX_KEYS 8
#define MAX_SESSIONS 64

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

static int listeners[3];
static char sessions[MAX_SESSIONS][GUID_LENGTH + 1];

void IsacAgentServerSetValidateConnection3Callback(validate_connection3_callback fn) { validate3 = fn; }
void IsacAgentServerSetServiceShutdownCallback(service_shutdown_callback fn) { shutdown_service = fn; }
void IsacAgentServerSetIsPublishedAppCallback(is_published_app_callback fn) { is_published_app = fn; }
void IsacAgentServerSetNotifySessionEventCallback(notify_session_event_callback fn) { notify_session_event = fn; }
void IsacAgentServerSetNotifyConnectEventCallback(notify_connect_event_callback fn) { notify_connect_event = fn; }
void IsacAgentServerSetNotifyAppEventCallback(notify_app_event_callback fn) { notify_app_event = fn; }
void IsacAgentServerSetNotifyListenerStateChangeCallback(notify_listener_state_change_callback fn) { notify_listener_state_change = fn; }
void IsacAgentServerSetGetAppLaunchInfoCallback(get_app_launch_info_callback fn) { (void)fn; }
void IsacAgentServerSetGetAppLaunchInfo2Callback(get_app_launch_info2_callback fn) { get_app_launch_info2 = fn; }

/* The slot of a validated session, or -1; with add, a free slot is taken for it. */
static int session_slot(const char *key, int add)
{
    int free_slot = -1;
    for (int i = 0; i < MAX_SESSIONS; i++) {
        if (strcmp(sessions[i], key) == 0 && key[0])
            return i;
        if (!sessions[i][0] && free_slot < 0)
            free_slot = i;
    }
    if (add && free_slot >= 0)
        snprintf(sessions[free_slot], sizeof sessions[free_slot], "%s", key);
    return add ? free_slot : -1;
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
    if (!listeners[details.Protocol % 3]) {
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
    session_slot(result.SessionKey, 1);
    snprintf(reply, size, "ALLOW %s %s %s %d", result.SessionKey, result.UserName, result.Domain, result.IsReconnect);
}

static void session_event(char *args, char *reply, size_t size)
{
    char *key = strtok(args, " "), *event = strtok(NULL, " "), *reason = strtok(NULL, " ");
    int slot = key && event && reason ? session_slot(key, 0) : -1;
    if (slot < 0) {
        snprintf(reply, size, "UNKNOWN");
        return;
    }
    notify_session_event(key, atoi(event), atoi(reason), 0);
    if (atoi(event) == 3)
        sessions[slot][0] = 0;
    snprintf(reply, size, "OK");
}

static void start_app(char *args, char *reply, size_t size)
{
    char *key = strtok(args, " "), *browser = strtok(NULL, " ");
    ISAC_IS_PUBLISHED_APP app;
    if (!key || !browser || session_slot(key, 0) < 0) {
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
        FILE *in = fdopen(client, "r");
        char line[2048], reply[1024];
        while (running && fgets(line, sizeof line, in)) {
            line[strcspn(line, "\r\n")] = 0;
            char *args = strchr(line, ' ');
            args = args ? args + 1 : line + strlen(line);
            if (strncmp(line, "LISTENER ", 9) == 0) {
                int protocol = 0, state = 0;
                sscanf(args, "%d %d", &protocol, &state);
                listeners[protocol % 3] = state;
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
            dprintf(client, "%s\n", reply);
        }
        fclose(in);
    }
    if (fd >= 0)
        close(fd);
}
