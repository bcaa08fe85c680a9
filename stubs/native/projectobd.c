/* Stand-in for the vendor OBD library ProjectObd.dll (with its serial OBD tester and the vehicle),
 * used by EvdeDex.OBD_zywire: int obdCall(unsigned id, char *info) writes the answer as text (at most
 * 127 bytes, fields split by '|') and returns 0 on success, 1 when the port is not open, the ECU not
 * connected or the id unknown. Ids: FF00/FF03 open/close port, FF01/FF02 petrol/diesel diagnosis,
 * 01 connect ECU, 05/09/0A/0B readiness, 101-114 live data, 201-212 IUPR (conditions|completions|
 * rate), 301-30A ODO/OBD type/VIN/CALID/CVN, 401 MIL, 402 distance with MIL on, 405 fault codes
 * ("code,text|code,text" or "无故障"). The vehicle: the petrol one has all monitors complete and no
 * fault; the diesel one has fault P0401 with the MIL on. OBDSIM_VIN, if set, gives the VIN;
 * OBDSIM_INCOMPLETE lists the readiness ids not complete (e.g. "0A 0B").
 * Built by scripts/native.sh. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static int port_open = 0, diesel = 0, ecu = 0, tick = 0;

static int put(char *info, const char *text)
{
    snprintf(info, 128, "%s", text);
    return 0;
}

int obdCall(unsigned int id, char *info)
{
    const char *vin = getenv("OBDSIM_VIN");
    const char *incomplete = getenv("OBDSIM_INCOMPLETE");
    char hex[8];
    double step;
    if (!info) return 1;
    info[0] = 0;
    if (id == 0xFF00) { port_open = 1; ecu = 0; return 0; }
    if (id == 0xFF03) { port_open = 0; ecu = 0; return 0; }
    if (!port_open) { put(info, "串口未打开"); return 1; }
    if (id == 0xFF01 || id == 0xFF02) { diesel = id == 0xFF02; ecu = 0; return 0; }
    if (id == 0x01) { ecu = 1; return put(info, diesel ? "柴油车ECU已连接" : "汽油车ECU已连接"); }
    if (!ecu) { put(info, "ECU未连接"); return 1; }
    if (id >= 0x101 && id <= 0x114)
    {
        if (id == 0x101) tick++;
        step = tick % 10;
        switch (id)
        {
        case 0x101: snprintf(info, 128, "%.0f", 10 + step); return 0;
        case 0x102: snprintf(info, 128, "%.0f", 20 + step * 2); return 0;
        case 0x103: snprintf(info, 128, "%.0f", step * 5); return 0;
        case 0x104: snprintf(info, 128, "%.0f", 800 + step * 100); return 0;
        case 0x105: snprintf(info, 128, "%.0f", 30 + step); return 0;
        case 0x106: snprintf(info, 128, "%.1f", (800 + step * 100) / 100); return 0;
        case 0x107: return put(info, "450");
        case 0x108: return put(info, "0.5");
        case 0x109: return put(info, "1.00");
        case 0x10b: snprintf(info, 128, "%.0f", 100 + step * 10); return 0;
        case 0x10c: snprintf(info, 128, "%.0f", 300 + step * 10); return 0;
        case 0x10d: snprintf(info, 128, "%.1f", 0.2 * step); return 0;
        case 0x10e: snprintf(info, 128, "%.0f", 250 + step * 10); return 0;
        case 0x10f: return put(info, "1.5");
        case 0x110: return put(info, "5");
        case 0x111: return put(info, "1600");
        case 0x112: snprintf(info, 128, "%.0f", (800 + step * 100) / 20); return 0;
        case 0x113: snprintf(info, 128, "%.1f", 2 + step * 0.5); return 0;
        case 0x114: return put(info, "85");
        }
        put(info, "不支持"); return 1;
    }
    if (id >= 0x201 && id <= 0x212) return put(info, "100|30|0.30");
    switch (id)
    {
    case 0x05: case 0x09: case 0x0A: case 0x0B:
        snprintf(hex, sizeof hex, "%02X", id);
        return put(info, incomplete && strstr(incomplete, hex) ? "未完成" : "完成");
    case 0x301: return put(info, diesel ? "128000" : "35678");
    case 0x302: return put(info, "CN-OBD-6");
    case 0x303: return put(info, vin && *vin ? vin : (diesel ? "LZZ5CLSB9MA512345" : "LSVAU2180N2183456"));
    case 0x305: case 0x308: return put(info, diesel ? "CAL-DZ-0042|" : "JMB*36761500|");
    case 0x306: case 0x307: return put(info, diesel ? "9F8E7D6C|" : "A1B2C3D4|");
    case 0x309: return put(info, diesel ? "5A6B7C8D|" : "");
    case 0x30a: return put(info, diesel ? "CAL-SCR-0007|" : "");
    case 0x401: return put(info, diesel ? "1" : "0");
    case 0x402: return put(info, diesel ? "120" : "0");
    case 0x405: return put(info, diesel ? "P0401,EGR流量不足" : "无故障");
    }
    put(info, "不支持");
    return 1;
}
