/* Stand-in for the vendor OBD libraries LR/OBDDiagnosis.dll and TC/OBDDiagnosis.dll (the same source
 * builds both), used by EvdeDex.OBD_lrwire and OBD_tcwire. The real library drives the OBD tester on a
 * COM port; this one reaches the tester stand-in (stubs/Devices/XmlObdTester.cs) over TCP instead, at
 * the address in the environment variable OBDDIAGNOSIS_TESTER ("host:port", default 127.0.0.1:5464),
 * which CommInit connects to. RequestByXMLString passes one "ZDEPS" frame (UTF-8 text, as Mono
 * marshals CharSet.Auto) to the tester and returns its answer frame; StopTest, which the tester does
 * not answer, is acknowledged by the library itself. Built by scripts/native.sh. */
#include <arpa/inet.h>
#include <errno.h>
#include <netinet/in.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

static int sock = -1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static __thread char reply[65536];

static const char *answer(const char *xml)
{
    snprintf(reply, sizeof reply, "ZDEPS%06d%s#", (int)strlen(xml) + 12, xml);
    return reply;
}

void OBDDiagnosisInit(void)
{
    pthread_mutex_lock(&lock);
    if (sock >= 0) close(sock);
    sock = -1;
    pthread_mutex_unlock(&lock);
}

int CommInit(unsigned int comPort)
{
    const char *env = getenv("OBDDIAGNOSIS_TESTER");
    char host[64] = "127.0.0.1";
    int port = 5464;
    struct sockaddr_in addr;
    struct timeval tv = { 30, 0 };
    int s;
    (void)comPort;
    if (env && *env)
    {
        const char *colon = strrchr(env, ':');
        if (colon && colon - env < (int)sizeof host)
        {
            memcpy(host, env, colon - env);
            host[colon - env] = 0;
            port = atoi(colon + 1);
        }
    }
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_port = htons((unsigned short)port);
    if (inet_pton(AF_INET, host, &addr.sin_addr) != 1) return -1;
    s = socket(AF_INET, SOCK_STREAM, 0);
    if (s < 0) return -1;
    setsockopt(s, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    if (connect(s, (struct sockaddr *)&addr, sizeof addr) != 0) { close(s); return -2; }
    pthread_mutex_lock(&lock);
    if (sock >= 0) close(sock);
    sock = s;
    pthread_mutex_unlock(&lock);
    return 0;
}

/* reads exactly n bytes */
static int read_all(int s, char *buf, int n)
{
    int got = 0;
    while (got < n)
    {
        int r = (int)recv(s, buf + got, n - got, 0);
        if (r < 0 && errno == EINTR) continue; /* Mono's garbage collector signals the threads */
        if (r <= 0) return -1;
        got += r;
    }
    return 0;
}

const char *RequestByXMLString(const char *request)
{
    int len, n = request ? (int)strlen(request) : 0;
    pthread_mutex_lock(&lock);
    if (sock < 0)
    {
        pthread_mutex_unlock(&lock);
        return answer("<?xml version=\"1.0\" encoding=\"UTF-8\"?><response><code>1</code><msg>COMM NOT OPEN</msg><cmd></cmd></response>");
    }
    if (n == 0 || send(sock, request, n, 0) != n)
    {
        pthread_mutex_unlock(&lock);
        return answer("<?xml version=\"1.0\" encoding=\"UTF-8\"?><response><code>1</code><msg>SEND FAILED</msg><cmd></cmd></response>");
    }
    if (strstr(request, "<cmd>StopTest</cmd>"))
    {
        pthread_mutex_unlock(&lock);
        return answer("<?xml version=\"1.0\" encoding=\"UTF-8\"?><response><code>0</code><msg></msg><cmd>StopTest</cmd></response>");
    }
    if (read_all(sock, reply, 11) != 0 || memcmp(reply, "ZDEPS", 5) != 0
        || (len = atoi(reply + 5)) < 12 || len >= (int)sizeof reply || read_all(sock, reply + 11, len - 11) != 0)
    {
        pthread_mutex_unlock(&lock);
        return answer("<?xml version=\"1.0\" encoding=\"UTF-8\"?><response><code>1</code><msg>NO ANSWER</msg><cmd></cmd></response>");
    }
    reply[len] = 0;
    pthread_mutex_unlock(&lock);
    return reply;
}
