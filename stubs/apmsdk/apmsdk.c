/*
 * Stand-in for the APM SDK's native library (APMSDK), which can't be had here.
 * It keeps what the service hands it (callbacks, users, switch and config, client info) and
 * builds the JSON messages that the service uploads: base info, performance data, error logs.
 * Buffer contract: too small a buffer gives -2 and sets *len to the size needed (NUL included);
 * otherwise the message is written NUL-terminated, *len is set to its size without the NUL, and 0 is returned.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*PostErrorLogFunc)(const char *message, int msgLength, const char *url, int urlLength);
typedef void (*PostPerformanceFunc)(const char *message, int msgLength, const char *url, int urlLength);
typedef void (*LogFuncCallback)(const char *logInfo, int level);

#define LOG_INFO 1
#define SDK_VERSION "1.0.0"

struct user {
    char *app_id;
    char *json;
    struct user *next;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static PostErrorLogFunc post_error_log;
static PostPerformanceFunc post_performance;
static LogFuncCallback log_func;
static struct user *users;
static char *report_switch;
static char *report_config;
static char *client_info;

/* A growing string. */
struct buf {
    char *data;
    size_t len, cap;
};

static void put(struct buf *b, const char *s, size_t n)
{
    if (b->len + n + 1 > b->cap) {
        b->cap = (b->len + n + 1) * 2;
        b->data = realloc(b->data, b->cap);
    }
    memcpy(b->data + b->len, s, n);
    b->len += n;
    b->data[b->len] = 0;
}

static void puts_(struct buf *b, const char *s)
{
    put(b, s, strlen(s));
}

/* A JSON string value, escaped; null for a NULL string. */
static void put_string(struct buf *b, const char *s)
{
    char esc[8];
    if (!s) {
        puts_(b, "null");
        return;
    }
    put(b, "\"", 1);
    for (; *s; s++) {
        unsigned char c = (unsigned char)*s;
        if (c == '"' || c == '\\') {
            esc[0] = '\\';
            esc[1] = c;
            put(b, esc, 2);
        } else if (c < 0x20) {
            snprintf(esc, sizeof esc, "\\u%04x", c);
            puts_(b, esc);
        } else {
            put(b, (const char *)&c, 1);
        }
    }
    put(b, "\"", 1);
}

/* A JSON document handed in by the caller, embedded as it is; null when there is none. */
static void put_json(struct buf *b, const char *json)
{
    puts_(b, json && *json ? json : "null");
}

static void put_field(struct buf *b, const char *name, const char *value, int first)
{
    if (!first)
        put(b, ",", 1);
    put_string(b, name);
    put(b, ":", 1);
    put_string(b, value);
}

static char *dup_or_null(const char *s)
{
    return s ? strdup(s) : NULL;
}

static void replace(char **slot, const char *value)
{
    free(*slot);
    *slot = dup_or_null(value);
}

static const char *user_of(const char *app_id)
{
    for (struct user *u = users; u; u = u->next)
        if (app_id && strcmp(u->app_id, app_id) == 0)
            return u->json;
    return NULL;
}

static void set_user(const char *app_id, const char *json)
{
    for (struct user *u = users; u; u = u->next) {
        if (strcmp(u->app_id, app_id) == 0) {
            replace(&u->json, json);
            return;
        }
    }
    struct user *u = calloc(1, sizeof *u);
    u->app_id = strdup(app_id);
    u->json = dup_or_null(json);
    u->next = users;
    users = u;
}

static void log_info(const char *what)
{
    if (log_func)
        log_func(what, LOG_INFO);
}

/* Copies a message into the caller's buffer by the contract above, and frees it. */
static int deliver(struct buf *msg, char *buffer, int *len)
{
    int needed = (int)msg->len + 1;
    int ret = 0;
    if (!buffer || *len < needed) {
        *len = needed;
        ret = -2;
    } else {
        memcpy(buffer, msg->data, needed);
        *len = (int)msg->len;
    }
    free(msg->data);
    return ret;
}

int APMInit(PostErrorLogFunc errorLog, PostPerformanceFunc performance, LogFuncCallback log)
{
    pthread_mutex_lock(&lock);
    post_error_log = errorLog;
    post_performance = performance;
    log_func = log;
    pthread_mutex_unlock(&lock);
    log_info("APM SDK " SDK_VERSION " initialised");
    return 0;
}

int SetUserInfo(const char *appId, const char *userID, const char *userName, const char *userAccount)
{
    if (!appId)
        return -1;
    struct buf b = {0};
    put(&b, "{", 1);
    put_field(&b, "userId", userID, 1);
    put_field(&b, "userName", userName, 0);
    put_field(&b, "userAccount", userAccount, 0);
    put(&b, "}", 1);
    pthread_mutex_lock(&lock);
    set_user(appId, b.data);
    pthread_mutex_unlock(&lock);
    free(b.data);
    return 0;
}

int SetUserInfoEx(const char *appId, const char *userInfo)
{
    if (!appId)
        return -1;
    pthread_mutex_lock(&lock);
    set_user(appId, userInfo);
    pthread_mutex_unlock(&lock);
    return 0;
}

int SetReportSwitch(const char *switchJson)
{
    if (!switchJson)
        return -1;
    pthread_mutex_lock(&lock);
    replace(&report_switch, switchJson);
    pthread_mutex_unlock(&lock);
    return 0;
}

int SetReportConfig(const char *configJson)
{
    if (!configJson)
        return -1;
    pthread_mutex_lock(&lock);
    replace(&report_config, configJson);
    pthread_mutex_unlock(&lock);
    return 0;
}

const char *GetSDKVersion(void)
{
    return SDK_VERSION;
}

int SetClientInfo(const char *clientInfo, char *buffer, int *len)
{
    if (!clientInfo || !len)
        return -1;
    struct buf b = {0};
    pthread_mutex_lock(&lock);
    replace(&client_info, clientInfo);
    puts_(&b, "{\"type\":\"base_info\",\"sdk_version\":");
    put_string(&b, SDK_VERSION);
    puts_(&b, ",\"client\":");
    put_json(&b, client_info);
    put(&b, "}", 1);
    pthread_mutex_unlock(&lock);
    return deliver(&b, buffer, len);
}

int BuildPerformanceData(const char *appId, const char *data, char *buffer, int *len)
{
    if (!data || !len)
        return -1;
    struct buf b = {0};
    pthread_mutex_lock(&lock);
    puts_(&b, "{\"type\":\"perf_metric\",");
    put_field(&b, "app_id", appId, 1);
    puts_(&b, ",\"user\":");
    put_json(&b, user_of(appId));
    puts_(&b, ",\"client\":");
    put_json(&b, client_info);
    puts_(&b, ",\"metrics\":");
    put_json(&b, data);
    put(&b, "}", 1);
    pthread_mutex_unlock(&lock);
    return deliver(&b, buffer, len);
}

int AddErrorLog(const char *appId, const char *modulename, const char *logType, const char *bussiness,
                const char *subname, const char *errCode, const char *data, const char *extData)
{
    static const char url[] = "error_log";
    struct buf b = {0};
    pthread_mutex_lock(&lock);
    PostErrorLogFunc callback = post_error_log;
    puts_(&b, "{\"type\":\"error_log\",");
    put_field(&b, "app_id", appId, 1);
    put_field(&b, "module", modulename, 0);
    put_field(&b, "log_type", logType, 0);
    put_field(&b, "bussiness", bussiness, 0);
    put_field(&b, "subname", subname, 0);
    put_field(&b, "err_code", errCode, 0);
    put_field(&b, "data", data, 0);
    put_field(&b, "ext_data", extData, 0);
    puts_(&b, ",\"user\":");
    put_json(&b, user_of(appId));
    put(&b, "}", 1);
    pthread_mutex_unlock(&lock);
    if (!callback) {
        free(b.data);
        return -1;
    }
    callback(b.data, (int)b.len, url, (int)strlen(url));
    free(b.data);
    return 0;
}
