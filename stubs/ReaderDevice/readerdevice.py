#!/usr/bin/env python3
"""Stands in for a smart-card reader of the Apollo or the Aviator platform (a device), one of the
models of MODELS: it plays the card of one vpcd reader (see readerdevice.conf, whose name and vendor
the model must fit) and answers, over vpcd's protocol as vicc does, the reader requests the
workbench sends through it, written from 010's request and response classes:

- Aviator requests (FF 70 07 6B, DER): gets and sets of the settings table by their tag path, the
  answer [29] holding the value (ResponseXxxGet) or NULL (ResponseSet); apply and restore-factory-
  defaults commands;
- Apollo MIB requests (FF 68 00 00): get and set by OID (PduType, ErrorStatus, ErrorIndex, then OID
  and value), the password change (old and new password, the old one checked); MIB control
  (FF 68 00 01: apply, restore, reboot) and login; the upgrade requests (FF 68 0A ..); a reader
  that needs logging in first (a model of PASSWORDS) answers its MIB requests with GenError until
  it is logged in with its password;
- FF CA (the card's serial number); FF 72 00 44 (16 random bytes) on the contactless 5122 and 5422
  models only, as 010 probes them; anything else gets 6D00.

Settings are kept in a table whose first values are the defaults; a set changes later gets and
restoring the factory defaults brings the first values back.

A reader restarts, as one on USB leaves pcscd's list and comes back, when it has loaded a firmware
upgrade and when an Aviator reader restores its factory defaults (010 expects the device to restart
before it answers): pcscd doesn't take a reader of reader.conf out of its list, so the reader ends pcscd, and
`readerdevice.py pcscd`, which holds pcscd's socket as systemd's socket activation does, starts it
again; the card programs connect to vpcd again.

usage: readerdevice.py <model> <vpcd port> [host]   (a model of MODELS, e.g. OK5427Gen2)
       readerdevice.py pcscd
"""
import os
import signal
import socket
import struct
import subprocess
import sys
import threading
import time

ATR = bytes.fromhex("3B8880010000000000718100F9")
CARD_UID = bytes.fromhex("04A1B2C3D4E580")
CARD_TECHNOLOGIES = {0x0C, 0x05}  # the card on the reader: ISO 14443 A, a MIFARE DESFire
TECH_ORDER_OID = bytes.fromhex("060F2B0601040181E43802030104010B00")
OK, UNKNOWN_INS = b"\x90\x00", b"\x6D\x00"
NOT_FOUND = b"\x6A\x88"


def tlv(tag, value):
    n = len(value)
    length = bytes([n]) if n < 0x80 else bytes([0x81, n]) if n < 0x100 else bytes([0x82, n >> 8, n & 0xFF])
    return bytes([tag]) + length + value


def read_tlv(data, pos=0):
    """One single-byte-tag TLV at pos: (tag, value, position after it)."""
    tag, n = data[pos], data[pos + 1]
    pos += 2
    if n & 0x80:
        size = n & 0x7F
        n = int.from_bytes(data[pos:pos + size], "big")
        pos += size
    return tag, data[pos:pos + n], pos + n


def utf8(text):
    return tlv(0x0C, text.encode())


def integer(value, size=1):
    return tlv(0x02, value.to_bytes(size, "big"))


def boolean(value):
    return tlv(0x01, b"\xFF" if value else b"\x00")


# --- Aviator: keys are tag paths below the get/set choice, e.g. (2, 0, 3) for
# readerInformationAPI / productInformation / productPlatform; values are the leaf TLVs.
def aviator_leaf(tag, value):
    return bytes([0x80 | tag]) + tlv(0, value)[1:]


# The models: platform (the product platform 010 reads), product name, vendor, and for the Apollo
# ones the board type and a BLE module's version (None: no module), as 010's model providers tell
# them apart; the Aviator 5122 and 5422 are contactless (the models ending in CL) when they answer
# the probe.
MODELS = {
    "OK5427Gen1": ("APOLLO", "5427", "HID", 0x06, None), "OK5427Gen2": ("APOLLO", "5427", "HID", 0x0A, None),
    "OK5427Gen2Ble": ("APOLLO", "5427", "HID", 0x0A, 0x01020000), "OK5127Gen1": ("APOLLO", "5127", "HID", 0x03, None),
    "OK5127Gen2Mini": ("APOLLO", "5127", "HID", 0x09, 0x01020000),
    "OK5127Core": ("APOLLO", "5127", "HID", 0x0C, 0x01020000),
    "OK5127IPCModularMini": ("APOLLO", "5127", "HID", 0x0E, 0x01020000),
    "GenericApollo": ("APOLLO", "Apollo", "HID", 0x00, None), "LoggableApollo": ("APOLLO", "5427", "HID", 0x0A, None),
    "OK5022": ("AVIATOR", "5022", "HID"), "OK3021": ("AVIATOR", "3021", "HID"), "OK3121": ("AVIATOR", "3121", "HID"),
    "OK6121": ("AVIATOR", "6121", "HID"), "OK5122": ("AVIATOR", "5122", "HID"), "OK5122CL": ("AVIATOR", "5122", "HID"),
    "OK5122Dual": ("AVIATOR", "5122", "HID"), "OK5122DualCL": ("AVIATOR", "5122", "HID"),
    "OK5422": ("AVIATOR", "5422", "HID"), "OK5422CL": ("AVIATOR", "5422", "HID"),
    "GenericSC": ("AVIATOR", "Smart Card Reader", "HID"), "CherrySmartTerminalxx88": ("AVIATOR", "Smart Terminal xx88", "Cherry"),
    "D323Smartcard": ("AVIATOR", "D323", "Fujitsu"), "GenericAviator": ("AVIATOR", "Aviator", "HID"),
}

# The readers that need logging in first, with the password their table holds: logged in, the
# LoggableApollo is a 5427 Gen2.
PASSWORDS = {"LoggableApollo": "Tortenix1"}

INFORMATION = {  # readerInformationAPI [2] / [0]: read-only product information
    0: b"\x01", 5: bytes([0x02, 0x04, 0x00, 0x11]), 9: b"1.0",
}


def aviator_defaults(platform, product, vendor, serial):
    table = {(2, 0, tag): aviator_leaf(tag, value) for tag, value in INFORMATION.items()}
    table[(2, 0, 3)] = aviator_leaf(3, platform.encode())
    table[(2, 0, 2)] = aviator_leaf(2, product.encode())
    table[(2, 0, 0xF)] = aviator_leaf(0xF, vendor.encode())
    table[(2, 0, 0x16)] = aviator_leaf(0x16, (product + "-Workbench").encode())  # firmware label
    table[(2, 0, 0x12)] = aviator_leaf(0x12, serial.encode())
    if platform == "APOLLO":
        return table
    for path, value in {
        (2, 3, 0, 0): b"\x02",  # contact slot: exchange level (short APDU)
        (2, 3, 0, 2): b"\x00",  # voltage sequence (automatic)
        (2, 3, 0, 3): b"\x00",  # operating mode (ISO 7816)
        (2, 3, 0, 5): b"\x01",  # contact slot enabled
        (2, 4, 0, 7): b"\x00",  # EMD suppression
        (2, 4, 0, 9): bytes([0x02, 0x03, 0x04, 0x06, 0x01]),  # polling search order: A, B, iCLASS 15693, FeliCa, 15693
        (2, 4, 0, 0xD): b"\x05",  # sleep-mode polling frequency
        (2, 4, 0, 0xE): b"\x01",  # sleep-mode card detection
        # ISO 14443 A and B: enabled, baud rates (Rx in the high nibble, Tx in the low one: 212,
        # 424 and 848 kbit/s each way), MIFARE preferred and key cache
        (2, 4, 2, 0): b"\x01", (2, 4, 2, 1): b"\x77", (2, 4, 2, 3): b"\x01", (2, 4, 2, 4): b"\x01",
        (2, 4, 3, 0): b"\x01", (2, 4, 3, 1): b"\x77",
        (2, 4, 4, 0): b"\x01",  # ISO 15693
        (2, 4, 5, 0): b"\x01", (2, 4, 5, 1): b"\x33",  # FeliCa: enabled, 212 and 424 kbit/s
        (2, 4, 6, 3): b"\x01",  # iCLASS 15693
    }.items():
        table[path] = aviator_leaf(path[-1], value)
    return table


# --- Apollo MIB: keys are the OID TLVs (06 .. or relative 0D ..), values the value TLVs.
APOLLO_ROOT = "2B0601040181E43802030101"  # reader information
APOLLO_PROTOCOLS = "2B0601040181E43802030102020301"  # contactless protocols
PASSWORD_OID = bytes.fromhex("0D0702020101050100")


def oid(hex_text):
    return tlv(0x06, bytes.fromhex(hex_text))


def apollo_defaults(product, vendor, board, ble, serial):
    table = {
        oid(APOLLO_ROOT + "0100"): integer(0x0103013D, 4),  # firmware version 01.03.013D
        oid(APOLLO_ROOT + "0300"): tlv(0x04, bytes([0x02, 0x00])),  # hardware version
        oid(APOLLO_ROOT + "0200"): integer(board),  # board type
        oid(APOLLO_ROOT + "0D00"): integer(0x01000200, 4),  # SE processor version
        bytes.fromhex("0D050301010104"): tlv(0x04, bytes.fromhex("3B959680B1FE551FC7477261636513")),  # SE processor ATR
        oid(APOLLO_ROOT + "0600"): integer(1),  # antennas
        oid(APOLLO_ROOT + "0C00"): integer(0x01000000, 4),  # SDR version
        TECH_ORDER_OID: tlv(0x04, bytes.fromhex("0C0E0612020D08010A0B03040507090F")),  # tech order
        oid("2B0601040181E4380203010202010302010500"): boolean(False),  # enhanced polling
        oid("2B0601040181E43802030102020101040100"): boolean(False),  # EEM
        PASSWORD_OID: utf8(""),
        bytes.fromhex("0D0702020101050500"): integer(0),  # password lock
        bytes.fromhex("0D0702020101050900"): integer(0),  # password-protected interfaces
        bytes.fromhex("0D0702020101050200"): integer(0, 2),  # password timeout
        bytes.fromhex("0D0702020101050600"): integer(8),  # password length
    }
    for tech in ("0301", "0401", "0501", "0601", "0701", "0704", "0A01", "0B01"):  # A, B, 15693, FeliCa, iCLASS B/15693, Prox, BLE
        table[oid(APOLLO_PROTOCOLS + tech + "00")] = boolean(tech != "0B01")
    table[oid(APOLLO_PROTOCOLS + "030A00")] = boolean(True)  # config cards
    if ble is not None:
        table[oid(APOLLO_ROOT + "0F00")] = integer(ble, 4)  # BLE module version
    table.update(aviator_defaults("APOLLO", product, vendor, serial))
    return table


class Reader:
    def __init__(self, model, serial):
        self.platform, *identity = MODELS[model]
        self.contactless = model.endswith("CL")
        self.defaults = (apollo_defaults(*identity, serial) if self.platform == "APOLLO"
                         else aviator_defaults(self.platform, *identity, serial))
        self.locked = model in PASSWORDS
        if self.locked:
            self.defaults[PASSWORD_OID] = utf8(PASSWORDS[model])
        self.table = dict(self.defaults)
        self.upgrade = None

    def answer(self, apdu):
        if apdu[:4] == b"\xFF\x70\x07\x6B":
            return self.aviator(apdu[5:5 + apdu[4]])
        if apdu[:4] == b"\xFF\x68\x00\x00" and self.platform == "APOLLO":
            return self.mib(apdu[5:5 + apdu[4]])
        if apdu[:4] == b"\xFF\x68\x00\x01" and self.platform == "APOLLO":
            return self.mib_control(apdu[5:5 + apdu[4]])
        if apdu[:3] == b"\xFF\x68\x0A" and self.platform == "APOLLO":
            return self.upgrade_step(apdu[3], apdu[5:5 + apdu[4]] if len(apdu) > 4 else b"")
        if apdu[:4] == b"\xFF\x72\x00\x44" and self.contactless:  # 16 random bytes
            return os.urandom(16) + OK
        if apdu[:2] == b"\xFF\xCA":  # the card answers when the reader polls one of its technologies
            tech_order = self.table.get(TECH_ORDER_OID, tlv(0x04, bytes(CARD_TECHNOLOGIES)))
            return CARD_UID + OK if CARD_TECHNOLOGIES & set(read_tlv(tech_order)[1]) else b"\x6A\x81"
        return UNKNOWN_INS

    # Aviator: [api] { [0] get | [1] set { [group] ... { leaf } } }
    def aviator(self, der):
        api, body, _ = read_tlv(der)
        operation, node, _ = read_tlv(body)
        path = [api & 0x1F]
        tag, value, _ = read_tlv(node)
        while True:
            path.append(tag & 0x1F)
            if tuple(path) in self.table or not tag & 0x20:
                break
            tag, value, _ = read_tlv(value)
        key = tuple(path)
        if operation & 0x1F == 1 and key[:2] == (2, 9):  # readerConfigurationControl
            if key[2] == 1:  # factory defaults: the reader restarts once its answer is sent
                self.table = dict(self.defaults)
                threading.Timer(0.5, restart_pcscd).start()
            return b"\x9D\x00" + OK
        if key not in self.table:
            return NOT_FOUND
        if operation & 0x1F == 0:
            return tlv(0xBD, self.table[key]) + OK
        self.table[key] = bytes([self.table[key][0]]) + tlv(0, value)[1:]
        return b"\x9D\x00" + OK

    # Apollo MIB PDU: PduType, ErrorStatus, ErrorIndex, then OID and value TLVs
    def mib(self, pdu):
        if self.locked:
            return bytes([3, 5, 1]) + pdu[3:] + OK  # GenError: not logged in
        pdu_type, pos, items = pdu[0], 3, []
        while pos < len(pdu):
            name_tag, name, pos = read_tlv(pdu, pos)
            value_tag, value, pos = read_tlv(pdu, pos)
            items.append((tlv(name_tag, name), value_tag, value))
        answer = b""
        for index, (name, value_tag, value) in enumerate(items, 1):
            if name not in self.table:
                return bytes([3, 2, index]) + pdu[3:] + OK  # NoSuchName
            if pdu_type == 2 and name == PASSWORD_OID:  # old password, 00, new password, 00
                old, new = value.split(b"\x00")[:2]
                if utf8(old.decode()) != self.table[name]:
                    return bytes([3, 3, index]) + pdu[3:] + OK  # BadValue
                self.table[name] = utf8(new.decode())
            elif pdu_type == 2:
                if value_tag != self.table[name][0]:
                    return bytes([3, 3, index]) + pdu[3:] + OK
                self.table[name] = tlv(value_tag, value)
            answer += name + self.table[name]
        return bytes([3, 0, 0]) + answer + OK

    def mib_control(self, data):
        if data[:1] == b"\x05":  # login with the reader's password
            if utf8(data[1:].rstrip(b"\x00").decode()) != self.table[PASSWORD_OID]:
                return b"\x69\x82"
            self.locked = False
            return OK
        if self.locked:
            return b"\x69\x82"
        if data[0] & 0x04:  # restore
            self.table = dict(self.defaults)
        return OK

    # Upgrade: 0A 00 start, 0A 01 / 0A 09 load data, 0A 02 / 03 / 0B finish (firmware, configuration, BLE)
    def upgrade_step(self, p2, data):
        if p2 == 0x00:
            self.upgrade = bytearray()
            return OK
        if self.upgrade is None:
            return b"\x69\x85"
        if p2 in (0x01, 0x09):
            self.upgrade += data
            return OK
        if p2 == 0x02:  # the firmware is flashed: the reader restarts once its answer is sent
            threading.Timer(0.5, restart_pcscd).start()
        self.upgrade = None
        return OK


PCSCD_SOCKET, PCSCD_PID = "/run/pcscd/pcscd.comm", "/run/pcscd/pcscd.pid"


def restart_pcscd():
    with open(PCSCD_PID) as pid:
        os.kill(int(pid.read().strip("\0\n")), signal.SIGTERM)


def run_pcscd():
    """Holds pcscd's socket and runs pcscd on it (LISTEN_FDS), again each time it ends, until this
    program is ended; clients that connect meanwhile wait on the socket."""
    os.makedirs(os.path.dirname(PCSCD_SOCKET), exist_ok=True)
    if os.path.exists(PCSCD_SOCKET):
        os.remove(PCSCD_SOCKET)
    listener = socket.socket(socket.AF_UNIX, socket.SOCK_STREAM)
    listener.bind(PCSCD_SOCKET)
    os.chmod(PCSCD_SOCKET, 0o777)
    listener.listen(16)
    os.dup2(listener.fileno(), 3)
    pcscd, stopping = None, []

    def stop(*_):
        stopping.append(True)
        pcscd.terminate()

    signal.signal(signal.SIGTERM, stop)
    while not stopping:
        pcscd = subprocess.Popen(["sh", "-c", "LISTEN_PID=$$ LISTEN_FDS=1 exec pcscd --foreground"], pass_fds=(3,))
        pcscd.wait()
    os.remove(PCSCD_SOCKET)


def serve(reader, port, host="127.0.0.1"):
    """Plays the card on vpcd's port, and connects again whenever pcscd has restarted."""
    while True:
        try:
            with socket.create_connection((host, port)) as connection:
                talk(reader, connection)
        except (OSError, EOFError):
            time.sleep(0.2)


def talk(reader, connection):
    def receive(n):
        data = b""
        while len(data) < n:
            chunk = connection.recv(n - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    while True:
        (length,) = struct.unpack(">H", receive(2))
        message = receive(length)
        if length == 1:  # vpcd control: 0 power off, 1 power on, 2 reset, 4 ATR
            if message[0] == 4:
                connection.sendall(struct.pack(">H", len(ATR)) + ATR)
            continue
        try:
            response = reader.answer(message)
        except (IndexError, ValueError, UnicodeDecodeError):
            response = b"\x6F\x00"  # no precise diagnosis
        print(message.hex(), "->", response.hex(), flush=True)
        connection.sendall(struct.pack(">H", len(response)) + response)


if __name__ == "__main__":
    if sys.argv[1] == "pcscd":
        sys.exit(run_pcscd())
    model, port = sys.argv[1], int(sys.argv[2], 0)
    serve(Reader(model, "RD-%s-%d" % (MODELS[model][0], port)), port, *sys.argv[3:4])
