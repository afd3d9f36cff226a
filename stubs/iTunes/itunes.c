/* Stand-in for the iTunes application process: runs until the process whose pid is given has ended. */
#include <errno.h>
#include <signal.h>
#include <stdlib.h>
#include <unistd.h>

int main(int argc, char **argv) {
    pid_t pid = argc > 1 ? (pid_t)atoi(argv[1]) : 0;
    while (pid > 0 && (kill(pid, 0) == 0 || errno == EPERM))
        usleep(500000);
    return 0;
}
