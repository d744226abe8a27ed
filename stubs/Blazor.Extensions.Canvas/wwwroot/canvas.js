// Stand-in for Blazor.Extensions.Canvas (not served here): applies the calls of Canvas2DContext to the browser's canvas.
// A canvas is named by its Blazor element reference id, which Blazor writes as the attribute "_bl_<id>".
(function () {
    const elements = new Map();

    function canvasById(id) {
        let element = elements.get(id);
        if (!element || !element.isConnected) {
            elements.delete(id);
            element = document.querySelector('[_bl_' + id + ']');
            if (!(element instanceof HTMLCanvasElement)) {
                throw new Error('Blazor.Extensions.Canvas: no canvas element for reference ' + id);
            }
            elements.set(id, element);
        }
        return element;
    }

    function context(id) {
        const ctx = canvasById(id).getContext('2d');
        if (!ctx) {
            throw new Error('Blazor.Extensions.Canvas: canvas ' + id + ' has no 2D context');
        }
        return ctx;
    }

    window.blazorExtensionsCanvas = {
        // Fails early when the reference names no canvas.
        create: function (id) {
            context(id);
        },

        // calls: [{ m: method, a: [args] } | { p: property, v: value }], applied in order.
        apply: function (id, calls) {
            const ctx = context(id);
            for (const call of calls) {
                if (call.p !== undefined) {
                    ctx[call.p] = call.v;
                    continue;
                }
                if (typeof ctx[call.m] !== 'function') {
                    throw new Error('Blazor.Extensions.Canvas: unknown method ' + call.m);
                }
                const args = call.a || [];
                if (call.m === 'drawImage') {
                    args[0] = canvasById(args[0]);
                }
                ctx[call.m].apply(ctx, args);
            }
        }
    };
})();
