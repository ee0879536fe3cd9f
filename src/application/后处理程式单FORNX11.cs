<?xml version="1.0" encoding="utf-8"?>
<!-- The dialog of 后处理程式单FORNX11, under the name its constructor gives: the blocks initialize_cb
     looks up, under the key text of the hidden strings that name them. -->
<dialog>
  <block id="792" type="Group" />
  <block id="808" type="ListBox" />
  <block id="2728" type="Group" />
  <block id="1804" type="SelectObject" />
  <block id="968" type="String" />
  <block id="1858" type="String" Value=".nc" />
  <block id="5702" type="Separator" />
  <block id="5726" type="Separator" />
  <block id="888" type="Toggle" />
  <block id="5752" type="Toggle" />
  <block id="830" type="Toggle" />
  <block id="908" type="FolderSelection" />
  <block id="5774" type="Group" />
  <block id="848" type="Toggle" />
  <block id="5790" type="Toggle" />
  <block id="5810" type="Group" />
  <block id="868" type="Toggle" />
  <block id="5826" type="Toggle" />
  <block id="5846" type="Toggle" />
  <block id="5866" type="Toggle" />
  <block id="5886" type="Toggle" />
  <block id="1842" type="Enumeration" />
  <block id="2690" type="Button" />
  <block id="5906" type="Toggle" />
  <block id="5926" type="Toggle" />
  <block id="5948" type="Toggle" />
  <block id="5970" type="Toggle" />
  <block id="1878" type="Integer" />
  <block id="1828" type="Enumeration" />
  <block id="5992" type="String" />
  <block id="6012" type="String" />
</dialog>
