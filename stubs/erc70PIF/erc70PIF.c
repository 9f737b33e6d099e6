/*
 * Stand-in for erc70PIF.dll, the process interface library through which erc70 sends commands on
 * numbered channels (beldaNor's CCVMonIF uses channel 10 to reach CVMonitor). Each open channel is
 * a TCP connection to CVMonitor at ERC70PIF_ADDRESS:ERC70PIF_PORT (environment; default
 * 127.0.0.1:50010, the default port of CVMonitor's CVMonitor\Port setting).
 *
 * Wire format, one line each way, ending in CR LF:
 *   request  "<commandID>,<command>"   e.g. "4,1" (SETSTATUSLED on), "5," (GETSTATUS)
 *   reply    "<status>,<reply text>"   status 0 means the command succeeded
 * Text is sent one byte a character (Latin-1); replies come back as UTF-16 for the caller.
 */
#include <errno.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <arpa/inet.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define MAX_CHANNELS		64
#define PIF_ERR_CHANNEL		-1	/* channel not open or out of range */
#define PIF_ERR_IO			-2	/* connection failed or lost */
#define PIF_ERR_TIMEOUT		-3	/* no reply within the timeout */

static int g_open[MAX_CHANNELS];
static int g_socket[MAX_CHANNELS];
static uint16_t *g_reply[MAX_CHANNELS];

static int Connect(int channel)
{
	const char *address = getenv("ERC70PIF_ADDRESS");
	const char *port = getenv("ERC70PIF_PORT");
	struct sockaddr_in addr;
	int one = 1;
	int fd;

	memset(&addr, 0, sizeof(addr));
	addr.sin_family = AF_INET;
	addr.sin_port = htons((uint16_t)((port && *port) ? atoi(port) : 50010));
	if (inet_pton(AF_INET, (address && *address) ? address : "127.0.0.1", &addr.sin_addr) != 1)
		return -1;
	fd = socket(AF_INET, SOCK_STREAM, 0);
	if (fd < 0)
		return -1;
	if (connect(fd, (struct sockaddr *)&addr, sizeof(addr)) != 0)
	{
		close(fd);
		return -1;
	}
	setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof(one));
	g_socket[channel] = fd;
	return 0;
}

static void Disconnect(int channel)
{
	if (g_socket[channel] >= 0)
	{
		close(g_socket[channel]);
		g_socket[channel] = -1;
	}
}

/* Returns the channel number when the channel is open, else -1. */
int OpenChannel(int channel)
{
	if (channel < 0 || channel >= MAX_CHANNELS)
		return -1;
	if (!g_open[channel])
	{
		g_socket[channel] = -1;
		if (Connect(channel) != 0)
			return -1;
		g_open[channel] = 1;
	}
	return channel;
}

int CloseChannel(int channel)
{
	if (channel < 0 || channel >= MAX_CHANNELS || !g_open[channel])
		return PIF_ERR_CHANNEL;
	Disconnect(channel);
	g_open[channel] = 0;
	return 0;
}

static int SendAll(int fd, const char *buf, size_t len)
{
	while (len > 0)
	{
		ssize_t n = send(fd, buf, len, MSG_NOSIGNAL);
		if (n <= 0)
			return -1;
		buf += n;
		len -= (size_t)n;
	}
	return 0;
}

/*
 * Sends the command and waits up to timeout ms for its reply line. On success returns 0 and sets
 * *status, *reply (owned by the channel, valid until its next command) and *replyLen (characters).
 * A lost or timed-out connection is dropped and made again on the channel's next command, so a
 * late reply is never taken for the next one's.
 */
int ExecCommand(int channel, int task, int projectNumber, int commandID, const uint16_t *command,
				uint16_t **reply, int *replyLen, int *status, int timeout, int processEvents)
{
	char *line;
	size_t cmdLen = 0, used = 0, size = 256, i;
	int result = 0;
	char *comma;

	if (channel < 0 || channel >= MAX_CHANNELS || !g_open[channel])
		return PIF_ERR_CHANNEL;
	if (g_socket[channel] < 0 && Connect(channel) != 0)
		return PIF_ERR_IO;

	while (command && command[cmdLen])
		cmdLen++;
	line = malloc(cmdLen + 32);
	if (!line)
		return PIF_ERR_IO;
	used = (size_t)sprintf(line, "%d,", commandID);
	for (i = 0; i < cmdLen; i++)
		line[used++] = command[i] < 256 ? (char)command[i] : '?';
	line[used++] = '\r';
	line[used++] = '\n';
	if (SendAll(g_socket[channel], line, used) != 0)
	{
		free(line);
		Disconnect(channel);
		return PIF_ERR_IO;
	}
	free(line);

	/* Reads up to the line feed that ends the reply. */
	line = malloc(size);
	used = 0;
	for (;;)
	{
		struct pollfd pfd = { g_socket[channel], POLLIN, 0 };
		ssize_t n;
		int ready = poll(&pfd, 1, timeout > 0 ? timeout : -1);

		if (ready == 0)
		{
			result = PIF_ERR_TIMEOUT;
			break;
		}
		if (ready < 0 && errno == EINTR)
			continue;
		if (used + 1 >= size)
			line = realloc(line, size *= 2);
		n = (ready < 0) ? -1 : recv(g_socket[channel], line + used, 1, 0);
		if (n <= 0)
		{
			result = PIF_ERR_IO;
			break;
		}
		if (line[used] == '\n')
			break;
		used++;
	}
	if (result != 0)
	{
		free(line);
		Disconnect(channel);
		return result;
	}
	if (used > 0 && line[used - 1] == '\r')
		used--;
	line[used] = '\0';

	comma = strchr(line, ',');
	*status = atoi(line);
	comma = comma ? comma + 1 : line + used;
	*replyLen = (int)strlen(comma);
	free(g_reply[channel]);
	g_reply[channel] = malloc(sizeof(uint16_t) * (size_t)(*replyLen + 1));
	for (i = 0; i <= (size_t)*replyLen; i++)
		g_reply[channel][i] = (unsigned char)comma[i];
	*reply = g_reply[channel];
	free(line);
	return 0;
}
