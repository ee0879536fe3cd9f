<?xml version="1.0" encoding="utf-8"?>
<!-- The dialog of 后处理程式单FORNX11, under the name its constructor gives. Every block of this
     dialog is looked up by a hidden string (initialize_cb), so none can be listed here. -->
<dialog>
</dialog>
