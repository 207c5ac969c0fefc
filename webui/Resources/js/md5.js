/* Stands for the MD5 script of the login page (md5.js), which is not in the tree: hex_md5(text)
   gives the MD5 of the text's UTF-8 bytes as 32 lowercase hexadecimal digits (RFC 1321). */
function hex_md5(text) {
    var bytes = unescape(encodeURIComponent(text));
    var n = bytes.length;
    var words = [];
    for (var i = 0; i < ((n + 8) >> 6) * 16 + 16; i++) words[i] = 0;
    for (i = 0; i < n; i++) words[i >> 2] |= bytes.charCodeAt(i) << ((i % 4) * 8);
    words[n >> 2] |= 0x80 << ((n % 4) * 8);
    var last = (((n + 8) >> 6) + 1) * 16;
    words[last - 2] = n * 8;

    var s = [7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21];
    var k = [];
    for (i = 0; i < 64; i++) k[i] = Math.floor(Math.abs(Math.sin(i + 1)) * 4294967296) | 0;

    var a0 = 0x67452301, b0 = 0xefcdab89 | 0, c0 = 0x98badcfe | 0, d0 = 0x10325476;
    for (var block = 0; block < last; block += 16) {
        var a = a0, b = b0, c = c0, d = d0;
        for (i = 0; i < 64; i++) {
            var f, g, round = i >> 4;
            if (round == 0) { f = (b & c) | (~b & d); g = i; }
            else if (round == 1) { f = (d & b) | (~d & c); g = (5 * i + 1) % 16; }
            else if (round == 2) { f = b ^ c ^ d; g = (3 * i + 5) % 16; }
            else { f = c ^ (b | ~d); g = (7 * i) % 16; }
            var sum = (a + f + k[i] + words[block + g]) | 0;
            var shift = s[round * 4 + (i % 4)];
            a = d; d = c; c = b;
            b = (b + ((sum << shift) | (sum >>> (32 - shift)))) | 0;
        }
        a0 = (a0 + a) | 0; b0 = (b0 + b) | 0; c0 = (c0 + c) | 0; d0 = (d0 + d) | 0;
    }

    var hex = '';
    var state = [a0, b0, c0, d0];
    for (i = 0; i < 4; i++)
        for (var j = 0; j < 4; j++)
            hex += ('0' + ((state[i] >> (j * 8)) & 0xff).toString(16)).slice(-2);
    return hex;
}
