// Stand-in for BlazorDownloadFile (not served here): the browser side of IBlazorDownloadFileService.
// Loaded as an ES module; .NET sends the file's bytes in chunks (Uint8Array), then asks to save them:
// one Blob of the chunks with the content type, saved under the file name by clicking an <a download>.

const pending = new Map();

export function appendChunk(id, bytes) {
    let parts = pending.get(id);
    if (!parts) {
        parts = [];
        pending.set(id, parts);
    }
    parts.push(bytes);
}

export function save(id, fileName, contentType) {
    const parts = pending.get(id) ?? [];
    pending.delete(id);
    const url = URL.createObjectURL(new Blob(parts, { type: contentType }));
    const link = document.createElement('a');
    link.href = url;
    link.download = fileName;
    link.style.display = 'none';
    document.body.appendChild(link);
    link.click();
    link.remove();
    // The click starts the download asynchronously; release the Blob once it has been picked up.
    setTimeout(() => URL.revokeObjectURL(url), 60000);
}

export function discard(id) {
    pending.delete(id);
}
