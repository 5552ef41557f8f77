#!/usr/bin/python3
# Stand-in for the firm's mail server, on this machine (servicios.sh starts it): Debian's aiosmtpd
# on 127.0.0.1:25, offering STARTTLS with a certificate for localhost that the machine trusts. It
# delivers nothing: each message is kept as one JSON line (sender, recipients, subject, decoded
# body, whether it came over TLS) in the file named by its third argument.
# Usage: servidor.py CERTIFICADO CLAVE ARCHIVO
import json, ssl, sys, threading
from datetime import datetime
from email import message_from_bytes, policy
from aiosmtpd.controller import Controller

certificado, clave, archivo = sys.argv[1:4]

class Guardar:
    async def handle_DATA(self, server, session, envelope):
        mensaje = message_from_bytes(envelope.original_content, policy=policy.default)
        cuerpo = mensaje.get_body(("html", "plain"))
        with open(archivo, "a", encoding="utf-8") as f:
            f.write(json.dumps({"fecha": datetime.now().isoformat(), "tls": session.ssl is not None,
                                "de": envelope.mail_from, "para": envelope.rcpt_tos, "asunto": str(mensaje["subject"]),
                                "cuerpo": cuerpo.get_content() if cuerpo else ""}, ensure_ascii=False) + "\n")
        return "250 OK"

contexto = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
contexto.load_cert_chain(certificado, clave)
Controller(Guardar(), hostname="127.0.0.1", port=25, tls_context=contexto).start()
threading.Event().wait()
