#!/bin/sh
# Makes a self-signed test certificate (RSA 2048, SHA-256, valid 2 years) with openssl and adds
# it, with its private key, to Mono's "My" certificate store, for trying and testing the signing
# workflow's certificate picker under Mono.
#
# Usage: make-test-cert.sh [CN] [PASSWORD] [OUTDIR]
#   CN        subject common name (default "Test Signer")
#   PASSWORD  password of the PKCS#12 file (default "test")
#   OUTDIR    folder for key.pem, cert.pem, cert.cer (DER) and cert.pfx (default: a new temp dir)
# STORE=machine adds to the "Local Machine" store (certmgr -m) instead of "Current User".
# Mono keeps the "Current User" store under $XDG_CONFIG_HOME/.mono (default ~/.config/.mono), so
# setting XDG_CONFIG_HOME points it at a scratch store.
# Prints the output folder on stdout; everything else goes to stderr.
set -e

cn="${1:-Test Signer}"
password="${2:-test}"
outdir="${3:-$(mktemp -d)}"
mkdir -p "$outdir"

case "${STORE:-user}" in
    machine) where="-m" ;;
    user) where="" ;;
    *) echo "STORE must be 'user' or 'machine'" >&2; exit 2 ;;
esac

# Mono 6.8 hands a store key to its native X.509 layer padded to full length, and that layer
# refuses a padded value that starts with a zero byte. So keys are made until the private exponent
# (4th INTEGER) is as long as the modulus (2nd) and p, q, dp, dq and qinv are half as long.
until openssl genpkey -algorithm RSA -pkeyopt rsa_keygen_bits:2048 -out "$outdir/key.pem" 2>/dev/null &&
    openssl rsa -in "$outdir/key.pem" -traditional -outform der 2>/dev/null | openssl asn1parse -inform der |
    awk -F: '/INTEGER/ { n++; hex[n] = length($NF) }
        END { ok = hex[4] == hex[2]; for (i = 5; i <= 9; i++) ok = ok && 2 * hex[i] == hex[2]; exit !ok }'
do :; done
openssl req -x509 -new -key "$outdir/key.pem" -sha256 -days 730 \
    -subj "/CN=$cn" -out "$outdir/cert.pem" 2>/dev/null
# certmgr reads the certificate in DER form.
openssl x509 -in "$outdir/cert.pem" -outform der -out "$outdir/cert.cer"
# Legacy algorithms: Mono cannot read the AES-based PKCS#12 that OpenSSL 3 writes by default.
openssl pkcs12 -export -inkey "$outdir/key.pem" -in "$outdir/cert.pem" -name "$cn" \
    -out "$outdir/cert.pfx" -passout "pass:$password" \
    -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1

# $where is left unquoted on purpose: it is empty or "-m".
certmgr -add -c $where My "$outdir/cert.cer" >&2
certmgr -importKey -c $where -p "$password" My "$outdir/cert.pfx" >&2

echo "$outdir"
